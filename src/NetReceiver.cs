/// <summary>
/// Hands each received byte range, unchanged, to LSharpInterface.ReceiveS2C.
/// </summary>
public class NetReceiver {
	public void OnGetStream(byte[] buff, int startIndex, int len)
	{
		LSharpDLL.LSharpInterface.ReceiveS2C(buff, startIndex, len);
	}
}
