/*
 * String helpers for resource paths and URLs.
 */
using System;

public class ComTool {
	public static string GetABNameByPath(string path)
	{
		// Returns the text after the last '/': "a/b/c" gives "c", and a path with no '/' comes
		// back whole.
		return path.Substring(path.LastIndexOf('/') + 1);
	}

	public static string FormatTickUrl(string url)
	{
		// Joins with '&' if the URL already holds '?', so each call yields a distinct URL.
		return url + (url.Contains("?") ? "&" : "?") + "tick=" + DateTime.Now.Ticks;
	}
}
