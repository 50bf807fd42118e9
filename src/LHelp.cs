/*
 * Static UI helpers: sprite names made of a prefix, a "0" and a number, quality colours, a hero
 * power formula, digit and star layouts, and sorted copies of hero and item lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class LHelp {
	private static Color[] mQualityColors = {
		Color.white, Color.white, new Color(0.2f, 0.9f, 0.2f), new Color(0.2f, 0.6f, 1f),
		new Color(0.8f, 0.3f, 1f), new Color(1f, 0.6f, 0.1f), new Color(1f, 0.2f, 0.2f)
	};

	public static string GetFrameSpriteNameByQuality(int quality)
	{
		return "frame0" + quality;
	}

	public static string GetFrameBackSpriteNameByQuality(int quality)
	{
		return "back0" + quality;
	}

	public static string GetQualityTopSpriteName(int quality)
	{
		return "top0" + quality;
	}

	public static string GetQualityCentreSpriteName(int quality)
	{
		return "centre0" + quality;
	}

	public static string GetQualityBtmSpriteName(int quality)
	{
		return "btm0" + quality;
	}

	public static string GetNatualSpriteName(int natural)
	{
		return "natural0" + natural;
	}

	public static string GetGemSpriteName(int subtype)
	{
		return "gem0" + subtype;
	}

	public static Color GetNameColorByQuality(int quality)
	{
		// Quality outside 0 to 6 is clamped to the nearest colour, so 9 gets the last one.
		return mQualityColors[Mathf.Clamp(quality, 0, mQualityColors.Length - 1)];
	}

	public static int GetHeroPower(int attack, int hp)
	{
		// Example: attack 100 and hp 1000 give 200 + 200 = 400; hp is divided as an integer.
		return attack * 2 + hp / 5;
	}

	public static void SetFightPowerNum(string head, NumHelp num, UISprite[] sprites)
	{
		int top = 0;
		// Finds the highest non-zero digit, with units first in nums, and hides the sprites above
		// it, so 305 shows three digits. Index 0 is never checked, so 0 still shows one digit.
		for (int i = sprites.Length - 1; i > 0; i--) {
			if (num.nums[i] != "0") {
				top = i;
				break;
			}
		}
		for (int i = 0; i < sprites.Length; i++) {
			sprites[i].gameObject.SetActive(i <= top);
			sprites[i].spriteName = head + num.nums[i];
		}
	}

	public static void SetStarPosition(int stars, Transform parent, int childCount, int spacing)
	{
		for (int i = 0; i < childCount; i++) {
			Transform star = parent.GetChild(i);
			star.gameObject.SetActive(i < stars);
			Vector3 pos = star.localPosition;
			// Visible stars are centred on x 0: 3 stars with spacing 20 sit at -20, 0 and 20.
			// Hidden ones are repositioned too.
			pos.x = (i - (stars - 1) / 2f) * spacing;
			star.localPosition = pos;
		}
	}

	public static void SetWhiteBlackBtn(int white, UISprite sprite)
	{
		sprite.spriteName = white == 1 ? "goumaitxt" : "lingqutxt";
	}

	public static List<NpcObject> mFastHeroCountSort(List<NpcObject> list)
	{
		List<NpcObject> sorted = new List<NpcObject>(list);
		sorted.Sort((a, b) => {
			int qa = ConfigManager.Instance.HeroConfigClass.GetHeroData(a.npcId).quality;
			int qb = ConfigManager.Instance.HeroConfigClass.GetHeroData(b.npcId).quality;
			// Heroes sort by quality and then by level, highest first in both.
			return qa != qb ? qb - qa : b.level - a.level;
		});
		return sorted;
	}

	public static List<ItemObject> mFastEquipCountSort(List<ItemObject> list)
	{
		List<ItemObject> sorted = new List<ItemObject>(list);
		sorted.Sort((a, b) => {
			int qa = ConfigManager.Instance.ItemsConfigClass.GetItemData(a.itemid).quality;
			int qb = ConfigManager.Instance.ItemsConfigClass.GetItemData(b.itemid).quality;
			// Items sort the other way: lowest quality first, then lowest upgrade.
			return qa != qb ? qa - qb : a.addlevel - b.addlevel;
		});
		return sorted;
	}
}
