/*
 * Entry points the host calls. Init loads the login level, Update and LateUpdate drive the
 * per-frame managers, and the rest turn host callbacks (link result, server data, function calls,
 * payment and exchange results, net errors) into client events. Update watches the loaded level
 * name and starts the matching scene once when it changes. It also starts a fight level again when
 * that level's scene root is gone.
 */
using System;
using UnityEngine;
using Force;

namespace LSharpDLL
{
    public static class LSharpInterface
    {
        public static void Init()
        {
            SwitchLevel.LoadLevel("Login");
        }

        /// <summary>
        /// Starts empty, so the first Update starts whatever level is already loaded.
        /// </summary>
        private static string mLevel = string.Empty;
        // The fight scene's root: gone when a level loads, so a fight reloaded by name starts again.
        private static GameObject mScene;

        public static void Update()
        {
            // && binds before ||, so the missing-scene check applies only to fight levels.
            if (mLevel != Application.loadedLevelName || mScene == null && mLevel.Contains("Fight")) {
                mLevel = Application.loadedLevelName;
                StartLevel(mLevel);
            }
            if (Input.GetKeyUp(KeyCode.Escape)) {
                IClientEventManager.ClientDispatcher.DispatchEvent("Event_QuitGame", null);
            }
            CThreadManager.GetInstance().Update();
            IResManager.Instance.Update();
            SceneScriptManager.Update();
            UIManager.Update();
        }

        // The scene's own start, once its level has loaded: the loading bar goes with the old scene.
        private static void StartLevel(string name)
        {
            Transform bar = GameObjectTool.Find("UI Root").transform.FindChild("progressbarui");
            if (bar != null) {
                GameObjectTool.Destroy(bar.gameObject);
            }
            UIManager.CloseAllUI();
            if (name == "Login") {
                LoginController.getInstance().InitUI();
            } else if (name == "Main") {
                MainCityController.getInstance().InitUI();
                MainCityController.getInstance().ShowModel();
                UserGuideController.getInstance().StartCheck();
            } else if (name.Contains("Fight")) {
                mScene = GameObjectTool.Find("scene");
                LoadingFight.StartFight();
            }
        }

        public static void LateUpdate()
        {
            CSharpEnumerator.Instance.Update();
        }

        public static void AssetsLoadComplete(string callBackEvent)
        {
            IClientEventManager.ClientDispatcher.DispatchEvent(callBackEvent, null);
        }

        public static void OnLinkResult(int result)
        {
            IClientEventManager.ClientDispatcher.DispatchEvent("Event_LinkResult", result);
        }

        public static void ReceiveS2C(byte[] buff, int startIndex, int len)
        {
            // The bytes are copied out so listeners get only this message and not the rest of the
            // host's buffer.
            byte[] data = new byte[len];
            Array.Copy(buff, startIndex, data, 0, len);
            IClientEventManager.ClientDispatcher.DispatchEvent("Event_ReceiveS2C", data);
        }

        public static void FunctionType(int type, string param)
        {
            // The type is appended to the event name: type 3 dispatches Event_FunctionType3 with
            // param.
            IClientEventManager.ClientDispatcher.DispatchEvent("Event_FunctionType" + type, param);
        }

        public static void PlayCallBack(string id)
        {
            IClientEventManager.ClientDispatcher.DispatchEvent("Event_PayCallBack", id);
        }

        public static void ExchangeCallBack(string id)
        {
            IClientEventManager.ClientDispatcher.DispatchEvent("Event_ExchangeCallBack", id);
        }

        public static void NetErrorCallBack()
        {
            IClientEventManager.ClientDispatcher.DispatchEvent("Event_NetError", null);
        }
    }
}
