/*
 * Three public fields with no logic; callers read and set them directly.
 */
using UnityEngine;
using KGFUtils.Settings;

[System.Serializable]
public class DollData
{
    public int hp;
    public GameSystemScript.DOLLKIND dollKind;
    public int powerUp;

}
