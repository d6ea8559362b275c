using System;

[Serializable]
public struct GameStatus
{
    public bool playerIsDead;
    public bool playerIsCrippled;
    public bool isBossFight;
}
