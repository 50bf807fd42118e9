/// <summary>
/// Holds one server entry's id, address, port, description, state and record.
/// </summary>
public class ServerData {
  public int id;
  public string ip;
  public string desc;
  public int port;
  public int state;
  public int record;
}
