/*
 * Base for interactive objects. CharacterInput calls TriggerEvent while an object is aimed at or
 * entered, and ExitTriggerEvent afterwards.
 */
using UnityEngine;
public abstract class TriggerAbstract : MonoBehaviour
{
    public abstract void TriggerEvent();
    public abstract void ExitTriggerEvent();
}
