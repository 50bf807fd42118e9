using UnityEngine;

public class UIDiamondshop : UIBase {
	public override void OnInit()
	{
		throw new System.NotImplementedException();
	}

	public void PlayBuySuccessedSound()
	{
		AudioSource source = transform.FindChild("content/CC").GetComponent<AudioSource>();
		if (source != null && IHelp.GetSound() == 1)
		{
			source.PlayDelayed(0.2f);
		}
	}
}
