/*
 * Holds one puzzle category as read from JSON: its texts, type, start and end times kept as raw
 * strings, unlock rule, completion reward, sponsor banner and ordered puzzle list.
 */
using System.Collections.Generic;

[System.Serializable]
public class PuzzleCategoryModel
{
    public string category_id;
    public string category_name;
    public string category_description;
    public CATEGORY_TYPE category_type;
    public string category_start_time;
    public string category_end_time;
    public UnlockModel category_unlock;
    public GameRewardModel category_completed_reward;
    public SponsorBannerModel sponsor_banner;
    public List<PuzzleModel> category_puzzles;

    /// <summary>
    /// Creates empty nested objects, so a category built in code or missing those JSON fields has
    /// no null list, banner, unlock or reward.
    /// </summary>
    public PuzzleCategoryModel ()
    {
        category_puzzles = new List<PuzzleModel> ();
        sponsor_banner = new SponsorBannerModel ();
        category_unlock = new UnlockModel ();
        category_completed_reward = new GameRewardModel ();
    }

    /// <summary>
    /// Leaves category_id untouched. Progress keys are built from it plus a two-digit puzzle index:
    /// id "C1" with index 3 gives "C1_03".
    /// </summary>
    public void SetBasicData (string name, string desc, CATEGORY_TYPE type, string start_date, string end_date)
    {
        category_name = name;
        category_description = desc;
        category_type = type;
        category_start_time = start_date;
        category_end_time = end_date;
    }

    /// <summary>
    /// Each setter replaces the nested object rather than editing it, so references taken earlier
    /// keep the old values.
    /// </summary>
    public void SetUnlockMethod (CATEGORY_UNLOCK_TYPE type, string value)
    {
        category_unlock = new UnlockModel (type, value);
    }

    public void SetReward (int hint, int keys, string reward)
    {
        category_completed_reward = new GameRewardModel (hint, keys, reward);
    }

    public void SetBanner (string name, string header, string bg)
    {
        sponsor_banner = new SponsorBannerModel (name, header, bg);
    }
}
