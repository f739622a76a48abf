// Stand-in for the share-sheet plug-in. ShareURL is logged and kept in shared for a run to read.
using System.Collections.Generic;
using UnityEngine;

public static class SocialNetworks
{
    public static readonly List<(string title, string url)> shared = new List<(string, string)>();

    public static void ShareURL(string title, string url)
    {
        shared.Add((title, url));
        Debug.Log("shared: " + title + " " + url);
    }
}
