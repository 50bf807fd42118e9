/*
 * Holds one hero's selection entry: ids, integer fight and death flags, icon.
 */
using UnityEngine;

public class FightHeroSelect
{
	public int id;
	public int heroId;
	public int isFight;
	public int isDie;
	public string icon;
}
