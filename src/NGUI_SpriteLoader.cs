/*
 * Supplies sprites for image URLs through a callback, reading a cached PNG when one exists and
 * otherwise downloading it, saving it to the cache and loading the sprite back from the saved
 * file. The cache file name is the URL with slashes replaced by dashes, under
 * GameParam.DownloadedImageURL. Download errors and a missing cache file yield DefaultImage, and
 * an empty URL yields null.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;

public class NGUI_SpriteLoader : MonoBehaviour
{
    
    /// <summary>
    /// Set in Awake; the last instance to wake is the one exposed.
    /// </summary>
    public static NGUI_SpriteLoader Instance;
    public Sprite DefaultImage;

    void Awake()
    {
        Instance = this;
    }
    
    /// <summary>
    /// The callback runs at once for an empty URL or a cached image, and after the download
    /// otherwise.
    /// </summary>
    public void LoadSprite(string url, Action<Sprite> OnComplete)
    {
        if (string.IsNullOrEmpty(url))
        {
            OnComplete(null);
            return;
        }

        if (!IsImageSavedInDisk(url))
        {
            StartCoroutine(DownloadImage(url, OnComplete));
        }
        else
        {
            OnComplete(GetSpriteFromTexture(url));
        }
    }

    bool IsImageSavedInDisk(string key)
    {
        string tempKey = key.Replace('/', '-').Replace('/', '-');

        DirectoryInfo dir = new DirectoryInfo(GameParam.DownloadedImageURL + tempKey);
        if (File.Exists(dir.ToString()))
        {
            return true;
        }
        else
            return false;
    }

    Sprite GetSpriteFromTexture(string key)
    {
        string tempKey = key.Replace('/', '-').Replace('/', '-');
        DirectoryInfo imageLocation = new DirectoryInfo(GameParam.DownloadedImageURL + tempKey);
        Texture2D img_texture = null;
        try
        {
            byte[] bytes = File.ReadAllBytes(imageLocation.ToString());
            // LoadImage replaces the initial 100x100 size with the decoded image's dimensions.
            img_texture = new Texture2D(100, 100, TextureFormat.ARGB32, false);
            img_texture.LoadImage(bytes);
        }
        catch (FileNotFoundException)
        {

        }
        if (img_texture != null)
        {
            // A zero pivot puts the sprite's origin at its bottom-left corner.
            return Sprite.Create(img_texture, new Rect(0, 0, img_texture.width, img_texture.height), Vector2.zero);
        }
        return DefaultImage;
    }

    IEnumerator DownloadImage(string key, Action<Sprite> OnComplete)
    {
        WWW www = new WWW(key);        
        // Yielding the WWW suspends the coroutine until the request completes.
        yield return www;
        Debug.Log(" <color=cyan> DownloadImage :"+ www.url+"</color>");
        if (string.IsNullOrEmpty(www.error))
        {
            try
            {
                Texture2D img_texture = www.texture;
                SaveImageToDisk(key, img_texture);
                // The sprite is made from the disk copy, so the downloaded texture is released.
                Destroy(img_texture);
                OnComplete(GetSpriteFromTexture(key));
            }
            catch (System.ArgumentNullException e)
            {
                Debug.LogException(e);
                OnComplete(DefaultImage);
            }
        }
        else
        {            
            OnComplete(DefaultImage);
        }
        www.Dispose();
    }



    void SaveImageToDisk(string key, Texture2D img_texture)
    {
        string tempKey = key.Replace('/', '-').Replace('/', '-');
        byte[] bytes;
        bytes = img_texture.EncodeToPNG();
        DirectoryInfo imageLocation = new DirectoryInfo(GameParam.DownloadedImageURL + tempKey);
        // Creates the cache folder on first save so WriteAllBytes has a directory to write into.
        if (!Directory.Exists(GameParam.DownloadedImageURL))
        {
            Directory.CreateDirectory(GameParam.DownloadedImageURL);
        }
        else
        {

        }
        File.WriteAllBytes(imageLocation.ToString(), bytes);
    }
}
