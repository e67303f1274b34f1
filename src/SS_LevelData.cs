/*
 * Asset holding a shot count for each scene, indexed by build index.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "DataSS_", menuName = "LevelDataSS_")]
public class SS_LevelData : ScriptableObject
{

    public SS_LevelBullets[] bulletsc;

}

[System.Serializable]
public class SS_LevelBullets
{
    public int BulletesForLevel = 10;
}
