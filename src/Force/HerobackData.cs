/*
 * Plain record of a hero's ids, its tab and its NPC object.
 */
using UnityEngine;
namespace Force{
	public class HerobackData {
		public int id;
		public int npcid;
		public int tab;
		public NpcObject npcdata;
	}
}
