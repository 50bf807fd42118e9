/*
 * Passes trigger enter and exit events from colliders tagged role or npc to the callbacks
 * registered with SetCallBack, giving each callback an id parsed from the other object's name. The
 * callbacks are cleared when the component is destroyed.
 */
using UnityEngine;

public class SkillMessageReceiver : MonoBehaviour {
  public IntDelegate mTriggerEnter;

  private IntDelegate mTriggerExit;

  public void SetCallBack(IntDelegate enterCallback, IntDelegate exitCallback) {
    mTriggerEnter = enterCallback;
    mTriggerExit = exitCallback;
  }

  void Start() {
  }
	
  void OnTriggerEnter(Collider other) {
    if(other.gameObject.tag == "role" || other.gameObject.tag == "npc") {
      if(mTriggerEnter != null) {
        mTriggerEnter(GetId(other.gameObject.name));
      }
    }
  }

  void OnTriggerExit(Collider other) {
    if(other.gameObject.tag == "role" || other.gameObject.tag == "npc") {
      if(mTriggerExit != null) {
        mTriggerExit(GetId(other.gameObject.name));
      }
    }
  }
	
  /// <summary>
  /// "role_12" gives 12 and a name without an underscore gives -1; a non-numeric second part makes
  /// int.Parse throw.
  /// </summary>
  private int GetId(string name) {
    if(name.Contains("_")) {
      return int.Parse(name.Split('_')[1]);
    }
    return -1;
  }

  void OnDestroy() {
    mTriggerEnter = null;
    mTriggerExit = null;
  }
}
