/*
 * Supplies what RMScript.Main draws on: lookup tables from terrain name to settings and from
 * region to animals, the fields those settings are copied into, a hunting-area wrapper, nugget
 * placement and the player-tier setup. The constructor fills the tables, and GetTerrain copies one
 * terrain and its region's animals into the fields, which the placement code then reads.
 * UtilsGT_PreInit turns the playerLevel variable into a tier, and UtilsGT_Init later uses that
 * tier to index the nugget strength arrays.
 */
using System;

public enum TerrainPickerRegionType
{
	Greek
}

// The fields of ModifyProtounit's "Field" parameter. Saved triggers rest on these numbers.
public enum ModifyProtoUnitFields
{
	HitPoints,
	MeleeDPS,
	RangedDPS
}

public class TerrainData
{
	public string waterType;
	public string baseMix;
	public string forestType;
	public string stragglerTreeType;
	public string fishType;
	public TerrainPickerRegionType region;
}

public class AnimalCollective
{
	public string huntableType;
	public string predatorType;
	public string dangerousType;
	public int suggestedPredatorNum;
	public int suggestedDangerousTypeNum;
}

public partial class RMScript : RandomMap
{
	string waterType;
	string baseMix;
	string forestType;
	string stragglerTreeType;
	string fishType;
	string huntableType;
	string predatorType;
	string dangerousType;
	TerrainPickerRegionType region;
	int suggestedPredatorNum;
	int suggestedDangerousTypeNum;

	int m_FailCount = 0;

	private int _gtPlayerTierValue = 0;

	/// <summary>
	/// The keys here must match m_DefaultTerrain and the terrain's region, or the lookups in
	/// GetTerrain throw.
	/// </summary>
	public RMScript()
	{
		// The terrains and the animals of their regions.
		terrainList.Add("Greek Isles", new TerrainData { waterType = "Greek Isles Water", baseMix = "Greek Isles Grass", forestType = "Greek Forest",
			stragglerTreeType = "Greek Tree", fishType = "Fish", region = TerrainPickerRegionType.Greek });
		animalList.Add(TerrainPickerRegionType.Greek, new AnimalCollective { huntableType = "Deer", predatorType = "Wolf", dangerousType = "Boar",
			suggestedPredatorNum = 3, suggestedDangerousTypeNum = 2 });
	}

	/// <summary>
	/// A name or region that is not a key makes the dictionary indexer throw KeyNotFoundException.
	/// </summary>
	private void GetTerrain(string name)
	{
		// Terrain and water.
		TerrainData terrain = terrainList[name];
		waterType = terrain.waterType;
		baseMix = terrain.baseMix;
		forestType = terrain.forestType;
		stragglerTreeType = terrain.stragglerTreeType;
		fishType = terrain.fishType;
		region = terrain.region;

		// Animals of the region.
		AnimalCollective animals = animalList[region];
		huntableType = animals.huntableType;
		predatorType = animals.predatorType;
		dangerousType = animals.dangerousType;
		suggestedPredatorNum = animals.suggestedPredatorNum;
		suggestedDangerousTypeNum = animals.suggestedDangerousTypeNum;
	}

	/// <summary>
	/// Callers add constraints to MainArea before calling Place. The herd goes into the area only
	/// when the area builds.
	/// </summary>
	public class GenericHuntingArea
	{
		public Area MainArea;

		private string m_HuntableType;

		private int m_HerdSize;

		public GenericHuntingArea(TerrainPickerRegionType region, string huntableType, int herdSize)
		{
			MainArea = new Area(region + " " + huntableType + " hunting area");
			m_HuntableType = huntableType;
			m_HerdSize = herdSize;
		}

		public void Place()
		{
			if(MainArea.Build() == false)
				return;

			// The herd, for gaia.
			ObjectDef herd = new ObjectDef(m_HuntableType + " herd");
			herd.AddItem(m_HuntableType, m_HerdSize, 4.0f);
			herd.PlaceInArea(0, MainArea, 1);
		}
	}

	private void GenerateNuggets(string mapSize, Class player, Class questTargets, Class classCliff, bool allowWater)
	{
		// Nuggets for each player, by map size.
		int nuggetsPerPlayer = 3;
		// 3 per player by default, 2 on Small and 4 on Large, matched in any case. Large with 2
		// non-gaia players gives 8 nuggets.
		if(String.Compare(mapSize, "Small", true) == 0)
			nuggetsPerPlayer = 2;
		else if(String.Compare(mapSize, "Large", true) == 0)
			nuggetsPerPlayer = 4;

		ObjectDef nuggetDef = new ObjectDef("Nugget");
		nuggetDef.AddItem("Nugget", 1, 0.0f);
		nuggetDef.SetMinDistance(0.0f);
		nuggetDef.SetMaxDistance(XFractionToMeters(0.5f));
		nuggetDef.AddConstraint(new ClassDistanceConstraint("nugget vs player", player, 20.0f));
		nuggetDef.AddConstraint(new ClassDistanceConstraint("nugget vs quest target", questTargets, 10.0f));
		nuggetDef.AddConstraint(new ClassDistanceConstraint("nugget vs cliff", classCliff, 5.0f));
		nuggetDef.AddConstraint(new TypeDistanceConstraint("nugget vs nugget", "Nugget", 30.0f));

		// Keep them on land.
		if(allowWater == false)
			nuggetDef.AddConstraint(new TerrainDistanceConstraint("nugget vs water", "Land", false, 3.0f));

		nuggetDef.PlaceAtLoc(0, 0.5f, 0.5f, nuggetsPerPlayer*cNumberNonGaiaPlayers);
	}

	private void UtilsGT_PreInit()
	{
		// The player's level, held within the levels that have tiers.
		int playerLevel = VariableGet("playerLevel", _gtStartingPlayerLevel);
		// Clamped to the range 20 to 40, then divided by 5 in integer maths: level 33 gives (33 -
		// 20) / 5 = 2, level 10 gives 0 and level 50 gives 4.
		playerLevel = Math.Min(Math.Max(playerLevel, _gtStartingPlayerLevel), _gtMaxPlayerLevel);

		_gtPlayerTierValue = (playerLevel - _gtStartingPlayerLevel) / _gtLevelsPerTier;
	}

	private void UtilsGT_Init()
	{
		// Once, at the start: the tier's quest var and the nuggets' strength for that tier.
		CreateTrigger("GT_" + _gtCurrentTrackingIndex, true, true, false, 4, false, false);
		// Stepped after naming, so a further call would make GT_1002.
		_gtCurrentTrackingIndex++;

		// The tier indexes the nugget arrays: tier 4 sets hit points to 700 and both melee and
		// ranged DPS to 0.7.
		TriggerEffect_QuestVarSet(_gtPlayerTier, _gtPlayerTierValue);
		TriggerEffect_ModifyProtounit(0, "Nugget", ModifyProtoUnitFields.HitPoints, _gtNuggetHp[_gtPlayerTierValue]);
		TriggerEffect_ModifyProtounit(0, "Nugget", ModifyProtoUnitFields.MeleeDPS, _gtNuggetMeleeDps[_gtPlayerTierValue]);
		TriggerEffect_ModifyProtounit(0, "Nugget", ModifyProtoUnitFields.RangedDPS, _gtNuggetRangedDps[_gtPlayerTierValue]);
	}
}
