/*
 * Static helpers shared across the game: cached UI and main cameras for mapping world positions
 * onto the UI plane, number and time text formatting, recursive layer assignment, global pause and
 * fight flags, and audio settings loaded from PlayerPrefs. Both cameras must be set before
 * Pos3Dto2D converts anything.
 */
using UnityEngine;

public class IHelp {
  private static Camera mUICamera;
  public static void SetUICamera(Camera uiCamera) {
    mUICamera = uiCamera;
  }

  public static Camera GetUICamera() {
    return mUICamera;
  }

  private static Camera mMainCamera;
  public static void SetMainCamera(Camera camera) {
    mMainCamera = camera;
  }

  public static Camera GetMainCamera() {
    return mMainCamera;
  }

  /// <summary>
  /// Projects a world point to screen pixels with the main camera, then back into UI-camera world
  /// space, and zeroes z so the result lies on the UI plane. If either camera is missing, the input
  /// is returned unchanged.
  /// </summary>
  public static Vector3 Pos3Dto2D(Vector3 pos) {
    if(mMainCamera == null || mUICamera == null) {
      return pos;
    }
    Vector3 result = GetMainCamera().WorldToScreenPoint(pos);
    result = GetUICamera().ScreenToWorldPoint(result);
    result.z = 0;
    return result;
  }

  /// <summary>
  /// Converts seconds to mm:ss without wrapping minutes at 60: 125 gives "02:05" and 3725 gives
  /// "62:05".
  /// </summary>
  public static string GetTimeFormal(int time) {
    int m, s;
    string result = string.Empty;
    m = time/60;
    s = time%60;
    if(m < 10) {
      result = result + "0" + m + ":";
    } else {
      result = result + m + ":";
    }
    if(s < 10) {
      result = result + "0" + s;
    } else {
      result += s;
    }
    return result;
  }
	
  public static string GetNumFormat(int num) {
    string s = num.ToString();
    char[] arr = s.ToCharArray();
    string result = string.Empty;
    for(int i = arr.Length - 1;i > -1;--i) {
      result = arr[i] + result;
      int count = arr.Length - i;
      // Puts a comma before every third digit from the right, but never at the front or after the
      // minus sign: 123456 gives "123,456", 1234567 gives "1,234,567" and -123456 gives "-123,456".
      if(count%3 == 0 && count != arr.Length && arr[i - 1] != '-') {
        result = ","+result;
      }
    }
    return result;
  }
	
  /// <summary>
  /// Truncates rather than rounds, and never pads a fraction that is already present: 3.14159 with
  /// dot 2 gives "3.14", 2.5 with dot 3 gives "2.5", and 2 with dot 2 gives "2.00".
  /// InvariantCulture keeps the separator a '.'.
  /// </summary>
  public static string GetFloatDot(float p, int dot) {
    string s = p.ToString(System.Globalization.CultureInfo.InvariantCulture);
    string result = string.Empty;
    if(s.Contains(".")) {
      string[] arr = s.Split(new char[]{'.'});
      result = arr[0];
      result += ".";
      int count = dot;
      char[] chars = arr[1].ToCharArray();
      for(int i = 0;i < count;++i) {
        if(chars.Length > i) {
          result += chars[i];
        }
      }
    } else {
      result = s;
      result += ".";
      for(int i = 0;i < dot;++i) {
        result += "0";
      }
    }
    return result;
  }
	
  /// <summary>
  /// Applies layer to t and, through the recursion, to every descendant.
  /// </summary>
  public static void SetLayer(Transform t, int layer) {
    t.gameObject.layer = layer;
    int count = t.childCount;
    for(int i = 0;i < count;++i) {
      t.GetChild(i).gameObject.layer = layer;
      SetLayer(t.GetChild(i), layer);
    }
  }

  private static bool mGamePause = false;
	
  public static bool GetGamePause() {
    return mGamePause;
  }
	
  public static void SetGamePause(bool b) {
    mGamePause = b;
  }

  private static bool mFightOver = false;
	
  public static bool GetFightOver() {
    return mFightOver;
  }
	
  public static void SetFightOver(bool b) {
    mFightOver = b;
  }

  private static bool mPlayWinAction = false;
	
  public static bool GetPlayWinAction() {
    return mPlayWinAction;
  }
	
  public static void SetPlayWinAction(bool b) {
    mPlayWinAction = b;
  }

  private static int mSound = 1;
  private static int mMusic = 1;
  private static int mEffect = 3;
	
  /// <summary>
  /// Loads the saved audio settings, with defaults 1, 1 and 3. Sound 0 mutes NGUI and music 0
  /// pauses the background sound manager; the effect value is only cached for GetEffect.
  /// </summary>
  public static void SetSettings() {
    mSound = PlayerPrefs.GetInt("game_sound", 1);
    mMusic = PlayerPrefs.GetInt("game_music", 1);
    mEffect = PlayerPrefs.GetInt("game_effect", 3);
    if(mSound == 0) {
      NGUITools.MUTE = true;
    } else {
      NGUITools.MUTE = false;
    }
    if(mMusic == 0) {
      SceneBGSoundManager.Instance.Pause();
    } else {
      SceneBGSoundManager.Instance.Resume();
    }
  }
	
  /// <summary>
  /// Converts seconds to hh:mm:ss with hours unbounded: 3725 gives "01:02:05".
  /// </summary>
  public static string GetRankTime(int time) {
    int h, m, s;
    string result = string.Empty;
    h = time/3600;
    m = (time - h*3600)/60;
    s = time - (h*3600+m*60);
    if(h < 10) {
      result = result + "0" + h + ":";
    } else {
      result = result + h + ":";
    }
    if(m < 10) {
      result = result + "0" + m + ":";
    } else {
      result = result + m + ":";
    }
    if(s < 10) {
      result = result + "0" + s;
    } else {
      result += s;
    }
    return result;
  }
	
  public static int GetSound() {
    return mSound;
  }
	
  public static int GetMusic() {
    return mMusic;
  }
	
  public static int GetEffect() {
    return mEffect;
  }
}
