/// <summary>
/// Empty Unity-style lifecycle hooks that subclasses override as needed.
/// </summary>
public class IMonoBase {
	public string ClassName;
	public bool Started;

	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnDestroy()
	{
	}
}
