using UnityEngine;
namespace Force{
	public class UIHeroinfo : UIBase {
		public override void OnInit()
		{
			throw new System.NotImplementedException();
		}

		public void PlayBuySuccessedSound()
		{
			AudioSource m_AudioSource = transform.FindChild("content/CC").GetComponent<AudioSource>();
			if (m_AudioSource != null && IHelp.GetSound() == 1)
			{
				m_AudioSource.PlayDelayed(0.2f);
			}
		}
	}
}
