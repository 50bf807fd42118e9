/// <summary>
/// Parameterless callback with no return value; same signature as VoidDelegate, but the two
/// delegate types are not interchangeable.
/// </summary>
public	delegate	void	UpdateStateDelegate();
