using GoogleMobileAds.Api;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class CheckInternetAvailibility : MonoBehaviour
{

    /// <summary>
    /// Static, so every scene reads the last result; it stays false until CheckInternet sees the marker.
    /// </summary>
    public static bool isTherInternet = false;

    private static AdSize Banner
    {
        get
        {
            return AdSize.Banner;
        }
    }

    private static AdSize SmartBanner
    {
        get
        {
            return AdSize.SmartBanner;
        }
    }

    private static AdPosition Bottom
    {
        get
        {
            return AdPosition.Bottom;
        }
    }

    private static AdPosition TopLeft
    {
        get
        {
            return AdPosition.TopLeft;
        }
    }

    private static AdPosition TopRight
    {
        get
        {
            return AdPosition.TopRight;
        }
    }

    private static AdPosition BottomLeft
    {
        get
        {
            return AdPosition.BottomLeft;
        }
    }

    private static AdPosition BottomRight
    {
        get
        {
            return AdPosition.BottomRight;
        }
    }

    private static AdPosition Center
    {
        get
        {
            return AdPosition.Center;
        }
    }

    private void Awake()
    {
        CheckInternet();
    }

    public void CheckInternet()
    {

        var htmlText = GetHtmlFromUri("http://google.com");
        // An empty string means the request threw or the status was outside 200-298; any other
        // text clears the flag unless the marker matches.
        if (htmlText == string.Empty)
        {
           
            Debug.Log("No connection");
            isTherInternet = false;
        }
        else if (htmlText.Contains("schema.org/WebPage"))
        {
            Debug.Log("success");
            isTherInternet = true;
        }
        else
        {
            isTherInternet = false;
        }


    }

    public string GetHtmlFromUri(string resource)
    {
        string htmlText = string.Empty;
        // GetResponse blocks the calling thread, so Awake stalls the frame until the request
        // finishes, fails or passes the 5-second timeout.
        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);
        req.Timeout = 5000;
        try
        {
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            {
                // Accepts 200 through 298 only; a status of 299 counts as failure.
                bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
                if (isSuccess)
                {
                    using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
                    {
                        
                        // Only the first 80 characters are read, so the marker check in CheckInternet must
                        // match within that prefix; unread slots stay '\0' and are still appended.
                        char[] cs = new char[80];
                        reader.Read(cs , 0, cs.Length);
                        foreach (char c in cs)
                        {
                            htmlText += c;
                        }
                    }
                }
            }
        }
        catch
        {
            return string.Empty;
        }

        return htmlText;
    }
}
