using System;

namespace LSharpDLL
{
    public static class LSharpInterface
    {
        public static void Init()
        {
            SwitchLevel.LoadLevel("Login");
        }

        public static void Update()
        {
            CThreadManager.GetInstance().Update();
            IResManager.Instance.Update();
            SceneScriptManager.Update();
            UIManager.Update();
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
            byte[] data = new byte[len];
            Array.Copy(buff, startIndex, data, 0, len);
            IClientEventManager.ClientDispatcher.DispatchEvent("Event_ReceiveS2C", data);
        }

        public static void FunctionType(int type, string param)
        {
            IClientEventManager.ClientDispatcher.DispatchEvent("Event_FunctionType" + type, param);
        }

        public static void PlayCallBack(string id)
        {
            IClientEventManager.ClientDispatcher.DispatchEvent("Event_PayCallBack", id);
        }

        public static void ExchangeCallBack(string id)
        {
            throw new System.NotImplementedException();
        }

        public static void NetErrorCallBack()
        {
            IClientEventManager.ClientDispatcher.DispatchEvent("Event_NetError", null);
        }
    }
}
