/*
 * Sends a successful payment XML reply to CSharpRoot and logs an error on failure.
 */
using System.Xml;

public class PayWebGetMsg : WebGetMsg {
	protected override void OnXml(XmlDocument xml)
	{
		CSharpRoot.Instance.PaySetXMLInfo(xml);
	}

	protected override void OnFail()
	{
		UnityEngine.Debug.LogError("PayWebGet failed");
	}
}
