/*
 * Holds a sponsor name plus header and background URL strings. The empty constructor leaves all
 * three null.
 */
using UnityEngine;

[System.Serializable]
public class SponsorBannerModel
{
    public string sponsor_name;
    public string url_header;
    public string url_bg;

    public SponsorBannerModel ()
    {
    }

    public SponsorBannerModel (string name, string header, string bg)
    {
        sponsor_name = name;
        url_header = header;
        url_bg = bg;
    }
}
