/*
 * Holds a socket buffer list; GetBuffers returns that same shared list.
 */
using System.Collections.Generic;

public class CNetLink {
	private List<SocketBuffData> mBuffers = new List<SocketBuffData>();

	public List<SocketBuffData> GetBuffers()
	{
		return mBuffers;
	}
}
