// Stand-in for the FA order-report and redeem-code service: logs orders, refuses every code (a stand-in).
using System;
using System.Collections;

public class FA
{
    public static readonly FA Instance = new FA();

    public void Order(string id, float amount)
    {
        Console.Error.WriteLine("[FA] Order " + id + " " + amount);
    }

    public void Exchange(string code)
    {
        Console.Error.WriteLine("[FA] Exchange " + code + " -> -1");
        CSharpRoot.Instance.StartCoroutine(ExchangeAnswer());
    }

    private IEnumerator ExchangeAnswer()
    {
        yield return null;
        CSharpRoot.Instance.ExchangeCallBack("-1");
    }
}
