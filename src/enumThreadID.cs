/// <summary>
/// Thread ids; the network receive and send threads are numbered apart from the web and resource
/// threads, starting at ten.
/// </summary>
public enum enumThreadID
{
    enumThread_Web = 0,		//网页线程
    enumThread_Res = 1,		//资源线程
    enumThread_Receive = 10,		//网络线程
    enumThread_Send = 11,		//网络线程
} 
