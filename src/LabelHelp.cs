/// <summary>
/// Splits a number into five digit strings, units first: 305 gives 5, 0, 3, 0, 0.
/// </summary>
public class NumHelp {
	public string[] nums = new string[5];
}

public class LabelHelp {
	public static NumHelp ParseNum(int num)
	{
		NumHelp help = new NumHelp();
		for (int i = 0; i < help.nums.Length; i++) {
			help.nums[i] = (num % 10).ToString();
			num /= 10;
		}
		return help;
	}
}
