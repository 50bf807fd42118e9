/// <summary>
/// Callback type that takes one value of any type and returns nothing.
/// </summary>
public delegate void ObjectDelegate(object obj);
