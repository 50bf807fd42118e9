/// <summary>
/// Callback signature that receives an integer error value and returns nothing.
/// </summary>
public	delegate	void	UpdateErrorDelegate(int error);
