/*
 * Serializable holder for one reward: hint and key counts plus custom reward text, empty by
 * default.
 */
using System;

[Serializable]
public class GameRewardModel {

    public int hint;
    public int keys;
    public string customReward;

    public GameRewardModel()
    {
        customReward = string.Empty;
    }

    public GameRewardModel(int hint, int keys, string reward)
    {
        this.hint = hint;
        this.keys = keys;

        customReward = reward;
    }

}
