/// <summary>
/// Pairs a byte array with len, a count held separately from the array's size.
/// </summary>
public class SocketBuffData {
	public byte[] buffer;
	public int len;
}
