/*
 * Fetches an XML document over HTTP in two calls. Run blocks for up to 10 seconds on the download
 * and parse, keeping the result or logging the failure. Done later passes the document, or a
 * failure when none is held, to CSharpRoot or to subclass overrides.
 */
using System.Net.Http;
using System.Xml;

public class WebGetMsg {
	private static HttpClient mClient = new HttpClient { Timeout = System.TimeSpan.FromSeconds(10) };

	public string absolutePath;
	private XmlDocument mXml;

	public void SetUrl(string url)
	{
		absolutePath = url;
	}

	public void Run()
	{
		try {
			XmlDocument xml = new XmlDocument();
			xml.LoadXml(mClient.GetStringAsync(absolutePath).Result);
			mXml = xml;
		} catch (System.Exception e) {
			UnityEngine.Debug.LogWarning("WebGet " + absolutePath + " failed: " + e.GetBaseException().Message);
		}
	}

	public void Done()
	{
		if (mXml != null) {
			OnXml(mXml);
		} else {
			OnFail();
		}
	}

	protected virtual void OnXml(XmlDocument xml)
	{
		CSharpRoot.Instance.SetXMLInfo(xml);
	}

	protected virtual void OnFail()
	{
		CSharpRoot.Instance.WebGetFail();
	}
}
