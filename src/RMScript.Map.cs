/*
 * Generates a water map of islands and then the quest's triggers, in one pass through Main. Main
 * reads the map size, sets the map's dimensions, water and lighting, and builds the fixed islands,
 * the players, the quest areas and the external objects. It then scatters small islands, hills,
 * forests, mines, animals, fish and nuggets, and ends with the fleet patrol triggers. Areas and
 * objects are steered by Class tags and distance constraints, so each build runs against what was
 * built and tagged before it. GetTerrain must fill the terrain and animal fields before anything
 * reads them, and UtilsGT_PreInit must set the player tier before UtilsGT_Init uses it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public partial class RMScript : RandomMap
{
	/// <summary>
	/// Terrain settings by name, filled in the constructor. GetTerrain looks m_DefaultTerrain up
	/// here, so that name must be a key.
	/// </summary>
	public Dictionary<string, TerrainData> terrainList = new Dictionary<string, TerrainData>();

	/// <summary>
	/// Animal settings by region. GetTerrain looks up the chosen terrain's region here.
	/// </summary>
	public Dictionary<TerrainPickerRegionType, AnimalCollective> animalList = new Dictionary<TerrainPickerRegionType, AnimalCollective>();

	private Class playerGroupingClass = new Class("player Grouping");
	
	private string m_PopupTextResourceBonus = "{61954}";
	
	private int m_CurrentCTTriggerIndex = 1001;
	
	private int m_CurrentCHTriggerIndex = 1001;

	private int m_TechStatusActive = 2;
	private int m_TechStatusObtainable = 1;	
	
	private int[] m_TechData_Start = { 74, 113, 780, 833, 1916, 1420, 1576, 2364 };
	private int[,] m_TechData_Age = {{0, 1, 2}, {110,111,112}, {773,774,775}, {830,831,832}, {1917,1918,1919}, {1483,1418,1419}, {1573, 1574, 1575}, {2365, 2366, 2367}};
	private int[,] m_TechData_ChampionAge = {{0, 1498, 1179}, {110,111,112}, {1777,1499,1181}, {1757,1500,1180}, {1917,1992,1993}, {1483,1501,1505}, {1744, 1646, 1648}, {2365, 2467, 2468}};
	private int[,] m_TechData_DummyAge = {{-1,-1,-1}, {442,443,444}, {-1,-1,-1}, {-1,-1,-1}, {-1,-1,-1}, {1484,-1,-1}, {-1,-1,-1}, {-1,-1,-1}};
	
	/// <summary>
	/// Suffix for the next GT trigger name. UtilsGT_Init names its trigger GT_1001 and then steps
	/// this to 1002.
	/// </summary>
	private int _gtCurrentTrackingIndex = 1001;
	/// <summary>
	/// With a start level of 20 and a cap of 40, the tier reaches at most (40 - 20) / 5 = 4, so
	/// tiers run from 0 to 4.
	/// </summary>
	private readonly int _gtLevelsPerTier = 5;
	private readonly int _gtMaxPlayerLevel = 40;
	
	/// <summary>
	/// Nugget strength per tier, indexed by the tier from UtilsGT_PreInit. Each array needs at
	/// least five entries, one for each of tiers 0 to 4.
	/// </summary>
	private readonly float[] _gtNuggetHp = { 150f, 180f, 225f, 450f, 700f };
	private readonly float[] _gtNuggetMeleeDps = { 0.18f, 0.18f, 0.27f, 0.55f, 0.7f };
	private readonly float[] _gtNuggetRangedDps = { 0.15f, 0.15f, 0.27f, 0.55f, 0.7f };
	
	/// <summary>
	/// Name of the quest variable that UtilsGT_Init sets to the tier.
	/// </summary>
	private readonly string _gtPlayerTier = "GT_PlayerTier";
	
	/// <summary>
	/// Also the lowest level counted: a lower playerLevel is raised to this before the tier is
	/// worked out.
	/// </summary>
	private readonly int _gtStartingPlayerLevel = 20;

	/// <summary>
	/// Must be a key of terrainList, or GetTerrain throws.
	/// </summary>
	string m_DefaultTerrain = "Greek Isles";

	/// <summary>
	/// Replaced by the mapSize variable. Small and Large, matched in any case, pick the S and L
	/// values below; any other text keeps the standard ones.
	/// </summary>
	string m_MapSize = "Standard";
	
	string m_MapType = "water";

	/// <summary>
	/// Fed to the square root in Main. As set, all three sizes use 48000, so they give the same
	/// map.
	/// </summary>
	int m_PlayerTiles = 48000;

	int m_PlayerTilesS = 48000;

	int m_PlayerTilesL = 48000;

	/// <summary>
	/// Scales the predator placements, the dangerous-animal placements and the fish count. At 2 it
	/// gives 4 predator placements, 5 dangerous ones and 20 fish.
	/// </summary>
	int m_MapSizeMultiplier = 2;

	int m_MapSizeMultiplierS = 2;

	int m_MapSizeMultiplierL = 2;

	/// <summary>
	/// The order of steps matters. GetTerrain fills waterType, baseMix, huntableType and the rest
	/// before InitializeAsWater and the constraints read them. CreatePlayerAreas tags the player
	/// class before any area that keeps away from players is built.
	/// </summary>
	public override void Main()
	{
		// Reads playerLevel and sets the tier, which UtilsGT_Init turns into trigger effects
		// further down.
		UtilsGT_PreInit();
		
		SetStatusText("", 0.01f);

		// Read some user input.
		m_MapSize = VariableGet("mapSize", m_MapSize);

		// A case-insensitive compare, so small or LARGE match too.
		if(String.Compare(m_MapSize, "Small", true) == 0)
		{
			m_PlayerTiles = m_PlayerTilesS;
			m_MapSizeMultiplier = m_MapSizeMultiplierS;
		}
		else if(String.Compare(m_MapSize, "Large", true) == 0)
		{
			m_PlayerTiles = m_PlayerTilesL;
			m_MapSizeMultiplier = m_MapSizeMultiplierL;
		}

		// Side length from the tile count: 2 × √48000 ≈ 438.18, truncated to 438, so the map is
		// 438 by 438.
		int size = (int)(2.0*Math.Sqrt(m_PlayerTiles));

		Info("Map size="+size+"m x "+size+"m");

		// Set size.
		SetMapSize(size, size);		

		// Pick default terrain and water.
		GetTerrain(m_DefaultTerrain);
		
		// Set my water level.
		InitializeAsWater(waterType, 5.0f, 2.0f);

		SetMapType(m_MapType);

		// Picks the time of day: 0 gives morning, 1 gives noon and any other value gives evening.
		int tod = RandInt(0, 2);
		if(tod == 0)
			SetLightingSet("Morning");
		else if(tod == 1)
			SetLightingSet("Noon");
		else
			SetLightingSet("Evening");

		// Text
		SetStatusText("", 0.1f);

		// Make classes.
		Class player = new Class("player");
		// Areas join these tags with AddToClass, and the ClassDistanceConstraints below name the
		// same instances.
		Class classCliff = new Class("cliff");
		Class classForest = new Class("forest");
		Class classWater = new Class("Water");
		Class questTargets = new Class("questTargets");
		Class classIsland = new Class("Island");
		Class classHill = new Class("hill");
		Class classQuestArea = new Class("Quest area");

		// Always avoid
		Constraint avoidAll = new ClassDistanceConstraint("avoid all", Class.All, 2);
		
		// Avoid
		Constraint avoidWater=new TerrainDistanceConstraint("avoid water", "Land", false, 3.0f);
		// Same terrain type as avoidWater, but with the flag set to true and a distance of 10.
		// Only the quest target area and the fish use it.
		Constraint landConstraint=new TerrainDistanceConstraint("land constraint", "Land", true, 10.0f);
		Constraint forestConstraint=new ClassDistanceConstraint("avoid forest", classForest, 5.0f);
		// Every build that uses this comes after CreatePlayerAreas, which fills the player class.
		Constraint farFromPlayer = new ClassDistanceConstraint("keep away from the player", player, 15.0f);
		Constraint farFromPlayerFar = new ClassDistanceConstraint("keep away from the player far", player, 30.0f);
		Constraint farFromQuestTarget=new ClassDistanceConstraint("quest target constraint", questTargets, 5.0f);
		Constraint farFromQuestTargetFar = new ClassDistanceConstraint("quest target constraint far", questTargets, 30.0f);
		// 25 from islands, for the three main islands. The 13 version serves the small islands and
		// quest areas C to E.
		Constraint placedIslandConstraint = new ClassDistanceConstraint("avoid placed islands", classIsland, 25.0f);
		Constraint placedIslandConstraintSmall = new ClassDistanceConstraint("avoid placed islands small", classIsland, 13.0f);
		// 45 between quest areas, given to C, D and E so that they spread out from each other and
		// from A and B.
		Constraint placedQuestAreaConstraintFar = new ClassDistanceConstraint("avoid quest areas near each other", classQuestArea, 45.0f);
		
		Constraint avoidCliff = new ClassDistanceConstraint("avoid cliffs", classCliff, 5.0f);
		Constraint placedQuestAreaConstraint = new ClassDistanceConstraint("avoid placed quest areas", classQuestArea, 15.0f);

		// Resource avoidance
		Constraint forestResourceDist=new TypeDistanceConstraint("forest", "resource", 4.0f);
		Constraint avoidHillClass = new ClassDistanceConstraint("hill v hill", classHill, 10.0f);

		Constraint avoidForestClass=new ClassDistanceConstraint("forest vs forest", classForest, 40.0f);
		Constraint minimum_distance_from_gold_type=new TypeDistanceConstraint("gold vs gold", "MineGold", 75.0f);
		Constraint minimum_distance_from_stone_type=new TypeDistanceConstraint("stone vs stone", "MineStone", 75.0f);

		// Animal constraints
		Constraint minimum_distance_from_deer_type=new TypeDistanceConstraint("deer vs deer", huntableType, 20.0f);
		Constraint minimum_distance_from_resource_gold=new TypeDistanceConstraint("deer vs gold", "gold", 5.0f);
		minimum_distance_from_resource_gold.SetBufferDistance(10.0f);
		Constraint minimum_distance_from_resource_stone=new TypeDistanceConstraint("deer vs stone", "stone", 5.0f);
		minimum_distance_from_resource_stone.SetBufferDistance(10.0f);
		Constraint minimum_distance_from_resource_tree=new TypeDistanceConstraint("deer vs tree", "tree", 6.0f);
		minimum_distance_from_resource_tree.SetBufferDistance(10.0f);
		
		Constraint minimum_distance_from_other_fish=new TypeDistanceConstraint("fish vs fish", "Resource_Fish", 30.0f);
		
		Constraint minimum_distance_from_other_predator=new TypeDistanceConstraint("predator vs predator", predatorType, 80.0f);
		Constraint minimum_distance_from_forest_predator=new ClassDistanceConstraint("predator vs forest", classForest, 10.0f);
		
		Constraint minimum_distance_from_other_dangerous=new TypeDistanceConstraint("dangerous vs dangerous", dangerousType, 60.0f);
		Constraint minimum_distance_from_forest_dangerous=new ClassDistanceConstraint("dangerous vs forest", classForest, 10.0f);
		
		SetStatusText("", 0.3f);

		// Main island.
		Area southIsland = new Area("south island");
		// The main islands are built in the order south, north, random. Each carries
		// placedIslandConstraint and joins classIsland, so each later island is measured against
		// the ones already tagged.
		southIsland.SetSize( 0.18f, 0.18f );
		southIsland.SetBaseHeight(4.00f);
		southIsland.SetHeightBlend(3);		
		southIsland.SetMix(baseMix);

		// A segment from (0, 0.15) to (0.15, 0) across the corner. The north island's segment,
		// from (1.0, 0.85) to (0.85, 1.0), mirrors it in the opposite corner.
		southIsland.AddInfluenceSegment(0.0f, 0.15f, 0.15f, 0.0f);

		// 0.11 from both edges. The north island sits at 0.89, the mirror point 1 - 0.11.
		southIsland.SetLocation(0.11f, 0.11f);
		southIsland.SetMinBlobs(3);
		southIsland.SetMaxBlobs(5);
		southIsland.SetMinBlobDistance(5.0f);
		southIsland.SetMaxBlobDistance(15.0f);
		southIsland.SetCoherence(0.7f);
		southIsland.SetSmoothDistance(18);
		southIsland.AddToClass(classIsland);		
		southIsland.AddConstraint(placedIslandConstraint);
		southIsland.SetObeyWorldCircleConstraint(false);
		
		southIsland.Build();
		
		Area northIsland = new Area("north island");
		northIsland.SetSize( 0.12f, 0.12f );
		northIsland.SetBaseHeight(4.00f);
		northIsland.SetHeightBlend(3);
		northIsland.SetMix(baseMix);

		northIsland.AddInfluenceSegment(1.0f, 0.85f, 0.85f, 1.0f);
		
		northIsland.SetLocation( 0.89f, 0.89f );
		northIsland.SetMinBlobs(3);
		northIsland.SetMaxBlobs(5);
		northIsland.SetMinBlobDistance(10.0f);
		northIsland.SetMaxBlobDistance(20.0f);
		northIsland.SetCoherence(0.7f);
		northIsland.SetSmoothDistance(18);
		northIsland.AddToClass(classIsland);			
		northIsland.AddConstraint(placedIslandConstraint);
		northIsland.SetObeyWorldCircleConstraint(false);
		
		northIsland.Build();
		
		Area randomIsland = new Area("random island");
		randomIsland.SetSize( 0.075f, 0.075f );
		randomIsland.SetBaseHeight(4.00f);
		randomIsland.SetHeightBlend(3);		
		randomIsland.SetMix(baseMix);
		// Whatever mod is, x + z = 1, so the island moves along the diagonal between the two
		// corner islands. For mod = 0.1 it sits at (0.4, 0.6).
		float mod=RandFloat(0, 0.4f);
		float x=0.3f + mod;
		float z=0.7f-mod;
		randomIsland.SetLocation(x, z);
		randomIsland.SetMinBlobs(3);
		randomIsland.SetMaxBlobs(5);
		randomIsland.SetMinBlobDistance(20.0f);
		randomIsland.SetMaxBlobDistance(30.0f);
		randomIsland.SetCoherence(0.7f);
		randomIsland.SetSmoothDistance(20);
		randomIsland.AddToClass(classIsland);		
		randomIsland.AddConstraint(placedIslandConstraint);
		randomIsland.SetObeyWorldCircleConstraint(false);
		
		randomIsland.Build();

		// Player placement.
		SetPlacementTeam(0);
		// Players are placed for team 0, in the section 0.57 to 0.68, on a circle with both radii
		// 0.38 and no variance.
		SetPlacementSection(0.57f, 0.68f);
		PlacePlayersCircular(0.38f, 0.38f, 0.0f);
		
		// Create the player areas.
		CreatePlayerAreas(player, 100, false);

		SetStatusText("", 0.4f);
		
		Area quest1Area = new Area("Quest_Area_A");
		quest1Area.SetQuest(true);
		// Quest area A is 150 tiles, pinned at (0.8, 0.8), near the north island's centre at 0.89.
		// It takes no constraints.
		quest1Area.SetSize(AreaTilesToFraction(150), AreaTilesToFraction(150));
		quest1Area.SetLocation(0.8f, 0.8f);
		quest1Area.SetCoherence(1.0f);
		quest1Area.AddToClass(classQuestArea);
		quest1Area.Build();
		
		Area quest2Area = new Area("Quest_Area_B");
		quest2Area.SetQuest(true);
		quest2Area.SetSize(AreaTilesToFraction(150), AreaTilesToFraction(150));
		// Reuses the random island's x and z, so quest area B is centred on the random island.
		quest2Area.SetLocation(x, z);
		quest2Area.SetCoherence(1.0f);
		quest2Area.AddToClass(classQuestArea);
		quest2Area.Build();
		
		// At this point only the three main islands are in classIsland; quest areas C to E join
		// that class later.
		Constraint largeLandPiecesConstraint = new ClassDistanceConstraint("area v land", classIsland, 80.0f);
		
		// Has no location of its own, so only its constraints steer it. It joins questTargets, the
		// class that farFromQuestTarget and the nugget constraints avoid and that
		// PlaceExternalObjects is given.
		Area questTargetArea = new Area("Player3");
		questTargetArea.SetWarnFailure(false);
		questTargetArea.SetQuest(true);
		questTargetArea.SetCoherence(1.0f);		
		questTargetArea.AddConstraint(avoidAll);
		questTargetArea.AddConstraint(landConstraint);	
		questTargetArea.AddToClass(questTargets);
		questTargetArea.AddConstraint(largeLandPiecesConstraint);
		questTargetArea.SetSize(AreaTilesToFraction(150), AreaTilesToFraction(150));
		questTargetArea.Build();
		
		Area mapSpawnLimitArea = new Area("MAP_SPAWN_LIMITER");
		// Centred, 0.6 of the map across. Quest areas C, D and E are made from it with
		// CreateChildArea rather than with new Area.
		mapSpawnLimitArea.SetSize(0.6f, 0.6f);
		mapSpawnLimitArea.SetCoherence(1.0f);
		mapSpawnLimitArea.SetLocation(0.5f, 0.5f);
		mapSpawnLimitArea.Build();
		
		Area quest3Area = mapSpawnLimitArea.CreateChildArea("Quest_Area_C");
		quest3Area.SetQuest(true);
		// Min and max sizes differ: from 50 to 200 tiles.
		quest3Area.SetSize(AreaTilesToFraction(50), AreaTilesToFraction(200));
		quest3Area.SetCoherence(1.0f);		
		// Joining classIsland makes the later small islands keep 13 from this area. Joining
		// classQuestArea makes D and E keep 45 from it.
		quest3Area.AddToClass(classIsland);
		quest3Area.AddToClass(classQuestArea);
		quest3Area.AddConstraint(placedIslandConstraintSmall);
		quest3Area.AddConstraint(placedQuestAreaConstraintFar);
		quest3Area.AddConstraint(farFromPlayer);
		quest3Area.Build();
		
		Area quest4Area = mapSpawnLimitArea.CreateChildArea("Quest_Area_D");
		quest4Area.SetQuest(true);
		quest4Area.SetSize(AreaTilesToFraction(50), AreaTilesToFraction(200));
		quest4Area.SetCoherence(1.0f);	
		quest4Area.AddToClass(classIsland);
		quest4Area.AddToClass(classQuestArea);
		quest4Area.AddConstraint(placedIslandConstraintSmall);
		quest4Area.AddConstraint(placedQuestAreaConstraintFar);
		quest4Area.AddConstraint(farFromPlayer);
		quest4Area.Build();
		
		Area quest5Area = mapSpawnLimitArea.CreateChildArea("Quest_Area_E");
		quest5Area.SetQuest(true);
		quest5Area.SetSize(AreaTilesToFraction(50), AreaTilesToFraction(200));
		quest5Area.SetCoherence(1.0f);	
		quest5Area.AddToClass(classIsland);
		quest5Area.AddToClass(classQuestArea);
		quest5Area.AddConstraint(placedIslandConstraintSmall);
		quest5Area.AddConstraint(placedQuestAreaConstraintFar);
		quest5Area.AddConstraint(farFromPlayer);
		quest5Area.Build();

		// Only A and B get avoidWater for their quest targets.
		AddQuestTargetConstraint("Quest_Area_A", avoidWater);
		AddQuestTargetConstraint("Quest_Area_B", avoidWater);
		
		// Runs after every quest area is built. The returned set is kept for FleetPatrol at the
		// end of Main.
		ExternalObjectSet externalObjectSet = PlaceExternalObjects(questTargets, 0.0f);

		// Both create triggers: the GT tier trigger and, if the quest asks for it, the
		// enemies-defeated triggers.
		UtilsGT_Init();
		CustomEnemiesDefeated();

		// Make some islands
		SetStatusText("", 0.5f);
		// Each small island keeps 13 from anything in classIsland, 15 from quest areas, 5 from
		// quest targets and 15 from players.
		int numIslands = RandInt(4, 7);

		for(int i=0; i<numIslands; ++i)
		{
			Area area = new Area("small islands"+i);
			area.SetWarnFailure(false);

			area.SetSize(AreaTilesToFraction(250), AreaTilesToFraction(450));
			area.SetBaseHeight(4.00f); // Establish water level.
			area.SetHeightBlend(3);	
			area.SetMix(baseMix);
			// Each coordinate is 0.10 plus up to 0.7, so it falls between 0.10 and 0.80 of the
			// map.
			float xFraction = 0.10f + RandFloat(0, 0.7f);
			float zFraction = 0.10f + RandFloat(0, 0.7f);
			area.SetLocation(xFraction, zFraction);
			area.SetMinBlobs(2);
			area.SetMaxBlobs(4);
			area.SetMinBlobDistance(5.0f);
			area.SetMaxBlobDistance(20.0f);
			area.SetCoherence(0.5f);
			area.SetSmoothDistance(5);
			area.AddToClass(classIsland);
			area.AddConstraint(avoidAll);
			area.AddConstraint(placedIslandConstraintSmall);
			area.AddConstraint(placedQuestAreaConstraint);
			area.AddConstraint(farFromQuestTarget);
			area.AddConstraint(farFromPlayer);
			// m_FailCount counts failed builds in a row and starts at 0 from its initializer. A
			// success resets it, and the seventh failure in a row ends the loop.
			if( area.Build() == false)
			{
				// Increment the fail count and move on.
				m_FailCount++;
				if(m_FailCount < 7)
					continue;
				else
					break;
			}
			else
				m_FailCount = 0;
		}

		for(int i=0; i<20; ++i)
		{
			Area area = new Area("hill"+i);
			int hillSize=RandInt(150, 300);
			float sizeFraction = AreaTilesToFraction(hillSize);
			area.SetSize(sizeFraction, sizeFraction);
			area.SetCoherence(RandFloat(0.5f, 0.9f));
			area.SetSmoothDistance(RandInt(5, 10));
			// The height cap grows with size, in float maths: 150 tiles gives 2, 225 gives 3 and
			// 300 gives 4. The target height is then drawn between 2 and that cap.
			float max=2.0f+(2.0f*(hillSize-150)/150);
			float target=RandFloat(2.0f, max);
			area.SetBaseHeight(target);
			area.SetElevationType(ElevationType.ELEVATION_HILL);
			area.SetElevationEdgeFalloffDist(6);
			area.SetElevationRelative(true);			
			area.SetHeightBlend(2);
			area.SetWarnFailure(false);
			// Hills keep 10 from each other and stay off water and quest targets. All 20 are
			// tried, and their Build results are not read.
			area.AddConstraint(avoidHillClass);		
			area.AddConstraint(avoidWater);
			area.AddConstraint(farFromQuestTarget);	
			area.AddToClass(classHill);
			area.Build();
		}

		// Text
		SetStatusText("", 0.6f);

		// Place forests.
		int quantity = 20;
		// Reset because the island loop can leave a nonzero count behind. Here, ten failures in a
		// row end the loop.
		m_FailCount = 0;
		for(int i=0; i<quantity; ++i)
		{
			Area area = new Area("forest"+i);
			area.SetWarnFailure(false);

			// Size
			area.SetSize(AreaTilesToFraction(150), AreaTilesToFraction(250));
			area.SetForestType(forestType);
			area.SetForestDensity(0.6f);
			area.SetForestClumpiness(0.4f);
			area.SetForestUnderbrush(0.0f);
			
			// Constraints
			area.SetMinBlobs(2);
			area.SetMaxBlobs(4);
			area.SetMinBlobDistance(5.0f);
			area.SetMaxBlobDistance(20.0f);
			area.SetCoherence(0.5f);
			area.SetSmoothDistance(5);
			area.AddToClass(classForest);
			// Forests keep 40 from each other through avoidForestClass and 4 from resource objects
			// through forestResourceDist.
			area.AddConstraint(avoidAll);
			area.AddConstraint(avoidWater);
			area.AddConstraint(avoidCliff);
			area.AddConstraint(avoidForestClass);
			area.AddConstraint(forestResourceDist);
			area.AddConstraint(farFromQuestTarget);
			if( area.Build() == false)
			{
				// Increment the fail count and move on.
				m_FailCount++;
				if(m_FailCount < 10)
					continue;
				else
					break;
			}
			else
				m_FailCount = 0;
		}
		
		// Text
		SetStatusText("", 0.7f);

		// Gold mines
		int playerGold = 5*cNumberNonGaiaPlayers;
		// Mines are placed from the map centre within XFractionToMeters(0.5f), 5 for each non-gaia
		// player. With 2 players that is 10 gold and 10 stone mines, each kept 75 from its own
		// kind.
		ObjectDef playerGoldMineDef = new ObjectDef("GoldMine");
		playerGoldMineDef.AddItem("MineGold", 1, 0.0f);
		playerGoldMineDef.SetMinDistance(0.0f);
		playerGoldMineDef.SetMaxDistance(XFractionToMeters(0.5f));
		playerGoldMineDef.AddConstraint(avoidAll);
		playerGoldMineDef.AddConstraint(avoidWater);
		playerGoldMineDef.AddConstraint(avoidCliff);
		playerGoldMineDef.AddConstraint(farFromQuestTarget);
		playerGoldMineDef.AddConstraint(minimum_distance_from_gold_type);
		playerGoldMineDef.PlaceAtLoc(0, 0.5f, 0.5f, playerGold);

		// Stone mines
		int playerStone = 5*cNumberNonGaiaPlayers;
		ObjectDef playerStoneMineDef = new ObjectDef("StoneMine");
		playerStoneMineDef.AddItem("MineStone", 1, 0.0f);
		playerStoneMineDef.SetMinDistance(0.0f);
		playerStoneMineDef.SetMaxDistance(XFractionToMeters(0.5f));
		playerStoneMineDef.AddConstraint(avoidAll);
		playerStoneMineDef.AddConstraint(avoidWater);
		playerStoneMineDef.AddConstraint(avoidCliff);
		playerStoneMineDef.AddConstraint(farFromQuestTarget);
		playerStoneMineDef.AddConstraint(minimum_distance_from_stone_type);
		playerStoneMineDef.PlaceAtLoc(0, 0.5f, 0.5f, playerStone);

		
		// Text
		SetStatusText("", 0.8f);

		// Deer
		int deerHerdSize = RandInt(4, 6);	
		// Starts at 1, so it runs 5 × cNumberPlayers - 1 times. With cNumberPlayers at 3 that is
		// 14 hunting areas, all using the one herd size drawn above.
		for (int i= 1; i < (5*cNumberPlayers); i++)
		{
			GenericHuntingArea area= new GenericHuntingArea(region, huntableType, deerHerdSize);
			area.MainArea.AddConstraint(farFromQuestTarget);
			area.MainArea.AddConstraint(avoidWater);
			area.MainArea.AddConstraint(minimum_distance_from_deer_type); 
			area.MainArea.AddConstraint(minimum_distance_from_resource_gold);
			area.MainArea.AddConstraint(minimum_distance_from_resource_stone);
			area.MainArea.AddConstraint(minimum_distance_from_resource_tree);
			area.Place();
		}

		// Text
		SetStatusText("", 0.83f);

		// Predators
		ObjectDef predatorHerd=new ObjectDef("predator");
		// One predator count is drawn for the herd, which is then placed 2 × m_MapSizeMultiplier
		// times. Predators keep 80 from each other and 30 from players and quest targets.
		int numPredators=RandInt(1,suggestedPredatorNum);
		predatorHerd.AddItem(predatorType, numPredators, 4.0f);
		predatorHerd.SetMinDistance(0);	
		predatorHerd.SetMaxDistance(XFractionToMeters(0.5f));

		// Avoid the usual
		predatorHerd.AddConstraint(avoidAll);
		predatorHerd.AddConstraint(avoidWater);

		// Avoid classes
		predatorHerd.AddConstraint(minimum_distance_from_other_predator);
		predatorHerd.AddConstraint(minimum_distance_from_forest_predator);	
			
		predatorHerd.AddConstraint(farFromPlayerFar);
		predatorHerd.AddConstraint(farFromQuestTargetFar);

		predatorHerd.PlaceAtLoc(0, 0.5f, 0.5f, 2*m_MapSizeMultiplier);

		// Text
		SetStatusText("", 0.86f);

		// Dangerous
		ObjectDef dangerousHerd=new ObjectDef("dangerous");
		dangerousHerd.AddItem(dangerousType, suggestedDangerousTypeNum, 4.0f);
		dangerousHerd.SetMinDistance(0);	
		dangerousHerd.SetMaxDistance(XFractionToMeters(0.5f));
	
		dangerousHerd.AddConstraint(avoidAll);
		dangerousHerd.AddConstraint(avoidWater);
		dangerousHerd.AddConstraint(minimum_distance_from_other_dangerous);
		dangerousHerd.AddConstraint(minimum_distance_from_forest_dangerous);	
		dangerousHerd.AddConstraint(farFromQuestTarget);

		// Starts at 1, so it places 3 × m_MapSizeMultiplier - 1 single herds: 5 with the
		// multiplier at 2.
		for(int i=1; i<3*m_MapSizeMultiplier; ++i)
			dangerousHerd.PlaceAtLoc(0, 0.5f, 0.5f, 1);

		// Text
		SetStatusText("", 0.89f);

		// Straggler trees
		ObjectDef stragglerTree = new ObjectDef("StragglerTree");
		stragglerTree.AddItem(stragglerTreeType, 4, 4.0f);
		stragglerTree.SetMinDistance(0.15f);
		stragglerTree.SetMaxDistance(XFractionToMeters(0.5f));
		stragglerTree.AddConstraint(avoidAll);
		stragglerTree.AddConstraint(avoidWater);
		stragglerTree.AddConstraint(farFromQuestTarget);
		stragglerTree.PlaceAtLoc(0, 0.5f, 0.5f, 15);

		// Text
		SetStatusText("", 0.92f);

		// Fish
		ObjectDef fish = new ObjectDef("fish");
		fish.AddItem(fishType, 1, 0.0f);
		fish.SetMinDistance(0);	
		fish.SetMaxDistance(XFractionToMeters(0.5f));
		fish.AddConstraint(minimum_distance_from_other_fish);
		fish.AddConstraint(landConstraint);
		// Fish keep 30 from each other and use landConstraint. There are 10 × m_MapSizeMultiplier
		// placements, 20 as set.
		fish.PlaceAtLoc(0, 0.5f, 0.5f, 10*m_MapSizeMultiplier);

		// Text
		SetStatusText("", 0.98f);
		
		// Nuggets.
		GenerateNuggets(m_MapSize, player, questTargets, classCliff, false); 
		
		// Text
		SetStatusText("", 1.0f);

		// Runs last, so its triggers follow the GT and enemies-defeated triggers and it can use
		// the external objects placed earlier.
		FleetPatrol(externalObjectSet);
	}

	/// <summary>
	/// Makes an army for player 4 from the quest's external objectives, then a ring of triggers
	/// that moves the army between three points.
	/// </summary>
	private void FleetPatrol(ExternalObjectSet objSet)
	{
		// Spawn a patrol immediately
		float delayTimer = 10.0f;
		// Fixed at 4 and passed both to CreateArmy and to every ArmyMove below.
		int armyPlayerID = 4;

		// Create the attacking AI player
		int armyId = RandomMap.CreateArmy(armyPlayerID, "PIRATE_FLEET");

		// find each external objective object and add it individually, because there are three special units, and some other random units
		foreach (KeyValuePair<string, ObjectDef> kvp in objSet.ObjectList)
		{		
			// Only these three keys join the army, and other external objects are left out.
			// Dictionary keys are unique, so each of the three joins at most once.
			if (kvp.Key == "SecondaryObjective_Catapult")
			{
				RandomMap.AddUnitsToArmy(armyPlayerID, armyId, kvp.Value.mID);
				RandomMap.Info("Added Catapult to army");
			}
			if (kvp.Key == "SecondaryObjective_Trireme")
			{
				RandomMap.AddUnitsToArmy(armyPlayerID, armyId, kvp.Value.mID);
				RandomMap.Info("Added Trireme to army");
			}
			if (kvp.Key == "SecondaryObjective_Fireship")
			{
				RandomMap.AddUnitsToArmy(armyPlayerID, armyId, kvp.Value.mID);
				RandomMap.Info("Added Fireship to army");
			}
		}

		// Create the triggers
		int fleetPatrolStartTrigger = CreateTrigger("FLEET_PATROL_START", true, true, false, 3, false, false);
		// Only the start trigger has its first two flags set; the three patrol triggers are
		// reached through the chain set up below.
		int patrolPosTopRight = CreateTrigger("FLEET_PATROL_1", false, false, false, 3, false, false);
		int patrolPosSwitchPoint = CreateTrigger("FLEET_PATROL_2", false, false, false, 3, false, false);
		int patrolPosBottomLeft = CreateTrigger("FLEET_PATROL_3", false, false, false, 3, false, false);

		// Waypoints in meters: top right is x 0 with full z, the switch point is 0.6 along each
		// axis, and bottom left is full x with z 0.
		string patrolPosTopRightStr = RandomMap.GetTriggerLocationString(0f, RandomMap.ZFractionToMeters(1));
		string patrolPosSwitchPointStr = RandomMap.GetTriggerLocationString(RandomMap.XFractionToMeters(0.6f), RandomMap.ZFractionToMeters(0.6f));
		string patrolPosBottomLeftStr = RandomMap.GetTriggerLocationString(RandomMap.XFractionToMeters(1), 0f);
		
		// Start the fleet patrol
		RandomMap.SwitchToTrigger(fleetPatrolStartTrigger);
		// The code relies on each condition or effect landing on the trigger last switched to. The
		// timer is delayTimer + 10, which is 20 as set, and FireEvent then starts FLEET_PATROL_1.
		TriggerCondition_Timer(delayTimer + 10);
		TriggerEffect_FireEvent(patrolPosTopRight);

		RandomMap.SwitchToTrigger(patrolPosTopRight);
		// Each ArmyMove is given the next trigger's ID, which closes a ring: 1 leads to 2, 2 to 3,
		// and 3 back to 1.
		TriggerEffect_ArmyMove(armyPlayerID, armyId, patrolPosTopRightStr, "true", patrolPosSwitchPoint);

		RandomMap.SwitchToTrigger(patrolPosSwitchPoint);
		TriggerEffect_ArmyMove(armyPlayerID, armyId, patrolPosSwitchPointStr, "true", patrolPosBottomLeft);

		RandomMap.SwitchToTrigger(patrolPosBottomLeft);
		TriggerEffect_ArmyMove(armyPlayerID, armyId, patrolPosBottomLeftStr, "true", patrolPosTopRight);
	}

	/// <summary>
	/// Adds triggers that complete the EnemiesDefeated objective once the team-1 computers are
	/// beaten. It does so only when the CustomEnemiesDefeatedQuestID variable is set.
	/// </summary>
	private void CustomEnemiesDefeated()
	{
		// Get the quest ID and see if we should have this feature enabled.
		int questID = RandomMap.VariableGet("CustomEnemiesDefeatedQuestID", 0);

		// 0, the default when the variable is missing, turns the feature off.
		if(questID > 0)
		{
			// This code is tweaked a little to disable territory objectives after a player is eliminated.
			// It was developed for Naval, but more extended use could include other map types.

			// We need a trigger to unlock the advanced resignation condition because other triggers will unset it.
			int unlockAutoResign = CreateTrigger("Custom_DM_AllowAutoResign", true, true, false, 4, false, false);
			
			// MAIN
			int main = CreateTrigger("Custom_DM_MAIN", true, true, false, 4, false, false);
		
			// Complete the original without the defeat as a condition, we'll replace it in a second.
			TriggerEffect_QuestObjectiveComplete(questID, "EnemiesDefeated");
			
			// Main trigger condition limits MAIN to once.
			int teamNum = 1;
			// With teamNum 1 this is TEAM1_DefeatedOrNonEnemy. The fallback trigger and the
			// per-player triggers set it to 1, and MAIN checks it.
			string enemiesDefeatedVar = "TEAM" + teamNum + "_DefeatedOrNonEnemy";
			SwitchToTrigger(main);
			// The objective effect above went onto MAIN, the trigger just created. This condition
			// holds that effect back until the variable is 1.
			TriggerCondition_QuestVarCheck(enemiesDefeatedVar, "==", 1);
			
			// Fallback Trigger is the same for N bad guys.
			int defeatedCheckTrigger = RandomMap.CreateTrigger("Custom_DM_T"+teamNum+"_Fallback");
			TriggerEffect_QuestVarSet(enemiesDefeatedVar, 1);
			
			// Starts at player 2 and skips humans and any player not on team 1, so only team-1
			// computers get triggers.
			for(int i = 2; i < cNumberPlayers; i++)
			{
				int otherTeamNum = GetPlayerTeam(i);
				
				if(RandomMap.IsPlayerHuman(i) == true || otherTeamNum != teamNum)
					continue;

				// If a computer has no town centers then he is considered resigned in most cases.
				// This is a fallback to target "sacked".
				SwitchToTrigger(defeatedCheckTrigger);
				// The conditions for every such computer gather on the one fallback trigger.
				TriggerCondition_PlayerUnitCount(i, "AbstractTownCenter", "<", 1);
				
				// When this condition is true, the computer is sacked without any non-logging banner resources.
				TriggerCondition_PlayerUnitCount(i, "LogicalTypeNeededForVictory", "<", 3);
				
				// Do this thing early.
				SwitchToTrigger(unlockAutoResign);
				// Each such computer adds its own AIFunc effect to the one unlockAutoResign
				// trigger.
				TriggerEffect_AIFunc(i, "RMUpdate_AllowAutoResign", 1);

				// Special sacked checkers in the case that those conditions (see above) fail.
				CreateTrigger("Custom_DM_T"+teamNum+"_P"+i+"_Case1", true, false, false, 2, true, false);
				// The parts that follow land on the trigger just created, with no SwitchToTrigger.
				// After Always is removed, Case1 waits on PlayerActive and Case2 on a diplomacy
				// change to enemy, and both set the variable to 1.
				RemoveTriggerCondition("Always");
				TriggerEffect_QuestVarSet(enemiesDefeatedVar, 1);
				TriggerCondition_PlayerActive(i);
				CreateTrigger("Custom_DM_T"+teamNum+"_P"+i+"_Case2", true, false, false, 2, true, false);
				
				// Indicate a successful defeat of the bad guy.
				RemoveTriggerCondition("Always");
				TriggerEffect_QuestVarSet(enemiesDefeatedVar, 1);
				
				// This is a fallback if one player on team quits.
				TriggerCondition_DiplomacyChange(i, "enemy", 1);	
			}
		}
	}	
}
