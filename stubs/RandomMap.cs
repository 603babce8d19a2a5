// A plain stand-in for the game's map generator and trigger system, the host that loads RMScript.
// It builds no terrain and runs no triggers: it prints and keeps what the script asks it to make.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using static System.FormattableString;

public enum ElevationType
{
	ELEVATION_HILL
}

public class Class
{
	public static readonly Class All = new Class("all");

	public readonly string Name;

	public Class(string name)
	{
		Name = name;
	}
}

public class Constraint
{
	public readonly string Name;
	public float BufferDistance;

	public Constraint(string name)
	{
		Name = name;
	}

	public void SetBufferDistance(float distance)
	{
		BufferDistance = distance;
	}
}

public class ClassDistanceConstraint : Constraint
{
	public ClassDistanceConstraint(string name, Class avoid, float distance) : base(name) { }
}

public class TerrainDistanceConstraint : Constraint
{
	public TerrainDistanceConstraint(string name, string terrainType, bool inside, float distance) : base(name) { }
}

public class TypeDistanceConstraint : Constraint
{
	public TypeDistanceConstraint(string name, string unitType, float distance) : base(name) { }
}

public class Area
{
	public readonly string Name;
	private readonly List<string> m_Settings = new List<string>();

	public Area(string name)
	{
		Name = name;
	}

	private void Set(string key, params object[] values)
	{
		m_Settings.Add(key + "=" + string.Join(",", values.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture))));
	}

	public Area CreateChildArea(string name)
	{
		Area child = new Area(name);
		child.Set("Parent", Name);
		return child;
	}

	public void SetSize(float min, float max) { Set("Size", min, max); }
	public void SetLocation(float x, float z) { Set("Location", x, z); }
	public void SetBaseHeight(float height) { Set("BaseHeight", height); }
	public void SetHeightBlend(int blend) { Set("HeightBlend", blend); }
	public void SetMix(string mix) { Set("Mix", mix); }
	public void AddInfluenceSegment(float x1, float z1, float x2, float z2) { Set("InfluenceSegment", x1, z1, x2, z2); }
	public void SetMinBlobs(int count) { Set("MinBlobs", count); }
	public void SetMaxBlobs(int count) { Set("MaxBlobs", count); }
	public void SetMinBlobDistance(float distance) { Set("MinBlobDistance", distance); }
	public void SetMaxBlobDistance(float distance) { Set("MaxBlobDistance", distance); }
	public void SetCoherence(float coherence) { Set("Coherence", coherence); }
	public void SetSmoothDistance(int distance) { Set("SmoothDistance", distance); }
	public void AddToClass(Class cls) { Set("Class", cls.Name); }
	public void AddConstraint(Constraint constraint) { Set("Constraint", constraint.Name); }
	public void SetObeyWorldCircleConstraint(bool obey) { Set("ObeyWorldCircle", obey); }
	public void SetQuest(bool quest) { Set("Quest", quest); }
	public void SetWarnFailure(bool warn) { Set("WarnFailure", warn); }
	public void SetElevationType(ElevationType type) { Set("ElevationType", type); }
	public void SetElevationEdgeFalloffDist(int distance) { Set("ElevationEdgeFalloffDist", distance); }
	public void SetElevationRelative(bool relative) { Set("ElevationRelative", relative); }
	public void SetForestType(string type) { Set("ForestType", type); }
	public void SetForestDensity(float density) { Set("ForestDensity", density); }
	public void SetForestClumpiness(float clumpiness) { Set("ForestClumpiness", clumpiness); }
	public void SetForestUnderbrush(float underbrush) { Set("ForestUnderbrush", underbrush); }

	// The stand-in places no blobs, so every area builds.
	public bool Build()
	{
		RandomMap.Print("area " + Name + ": " + string.Join(" ", m_Settings));
		return true;
	}
}

public class ObjectDef
{
	private static int s_NextID;

	public int mID = s_NextID++;
	public readonly string Name;
	private readonly List<string> m_Items = new List<string>();
	private readonly List<string> m_Constraints = new List<string>();
	private float m_MinDistance, m_MaxDistance;

	public ObjectDef(string name)
	{
		Name = name;
	}

	public void AddItem(string type, int count, float clusterDistance) { m_Items.Add(count + " " + type); }
	public void SetMinDistance(float distance) { m_MinDistance = distance; }
	public void SetMaxDistance(float distance) { m_MaxDistance = distance; }
	public void AddConstraint(Constraint constraint) { m_Constraints.Add(constraint.Name); }

	public void PlaceAtLoc(int player, float x, float z, int count)
	{
		Place(player, Invariant($"at {x},{z} within {m_MinDistance}-{m_MaxDistance}m"), count);
	}

	public void PlaceInArea(int player, Area area, int count)
	{
		Place(player, "in area " + area.Name, count);
	}

	private void Place(int player, string where, int count)
	{
		RandomMap.Print($"place {Name} ({string.Join(", ", m_Items)}) for player {player} {where} x{count}"
			+ (m_Constraints.Count > 0 ? " avoiding " + string.Join(", ", m_Constraints) : ""));
	}
}

public class ExternalObjectSet
{
	public Dictionary<string, ObjectDef> ObjectList = new Dictionary<string, ObjectDef>();
}

public abstract class RandomMap
{
	public class TriggerPart
	{
		public string Name;
		public Dictionary<string, string> Params = new Dictionary<string, string>();
	}

	public class Trigger
	{
		public int ID;
		public string Name;
		public List<TriggerPart> Conditions = new List<TriggerPart>();
		public List<TriggerPart> Effects = new List<TriggerPart>();
	}

	public class Army
	{
		public int Player;
		public string Name;
		public List<string> Units = new List<string>();
	}

	// The map variables that the host fills, name to text.
	public static Dictionary<string, string> Variables = new Dictionary<string, string>();

	// What the script asked for: each line printed, each trigger and each army.
	public static List<string> Printed = new List<string>();
	public static List<Trigger> Triggers = new List<Trigger>();
	public static List<Army> Armies = new List<Army>();

	private static readonly Random s_Random = new Random();
	private static readonly Dictionary<int, ObjectDef> s_ObjectDefs = new Dictionary<int, ObjectDef>();
	private static int s_Width, s_Height, s_PlacementTeam;
	private static float s_SectionFrom, s_SectionTo;
	private static Trigger s_Trigger;
	private static TriggerPart s_Effect, s_Condition;

	public abstract void Main();

	internal static void Print(string line)
	{
		Printed.Add(line);
		Console.WriteLine(line);
	}

	public static void Info(string text) { Print(text); }

	// The stand-in has no loading screen to show the status on.
	public static void SetStatusText(string text, float progress) { }

	#region Input and players
	public static string VariableGet(string name, string defaultValue)
	{
		return Variables.TryGetValue(name, out string value) ? value : defaultValue;
	}

	public static int VariableGet(string name, int defaultValue)
	{
		return Variables.TryGetValue(name, out string value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
	}

	public static int cNumberNonGaiaPlayers => VariableGet("players", 2);
	public static int cNumberPlayers => cNumberNonGaiaPlayers + 1;

	// Player 1 is the one human; every other player is a computer on team 1.
	public static bool IsPlayerHuman(int playerID) { return playerID == 1; }
	public static int GetPlayerTeam(int playerID) { return playerID == 1 ? 0 : 1; }
	#endregion

	#region Map
	public static void SetMapSize(int width, int height)
	{
		s_Width = width;
		s_Height = height;
		Print($"map size {width} x {height}");
	}

	public static float XFractionToMeters(float fraction) { return fraction * s_Width; }
	public static float ZFractionToMeters(float fraction) { return fraction * s_Height; }
	public static float AreaTilesToFraction(int tiles) { return (float)tiles / (s_Width * s_Height); }

	public static void InitializeAsWater(string waterType, float height, float depth) { Print(Invariant($"water {waterType} height {height} depth {depth}")); }
	public static void SetMapType(string type) { Print("map type " + type); }
	public static void SetLightingSet(string name) { Print("lighting " + name); }

	public static int RandInt(int min, int max) { return s_Random.Next(min, max + 1); }
	public static float RandFloat(float min, float max) { return min + (float)s_Random.NextDouble() * (max - min); }

	public static void SetPlacementTeam(int team) { s_PlacementTeam = team; }

	public static void SetPlacementSection(float from, float to)
	{
		s_SectionFrom = from;
		s_SectionTo = to;
	}

	public static void PlacePlayersCircular(float xRadius, float zRadius, float variance)
	{
		Print(Invariant($"players {cNumberNonGaiaPlayers} on a circle {xRadius} x {zRadius}, section {s_SectionFrom}-{s_SectionTo} from team {s_PlacementTeam}"));
	}

	public static void CreatePlayerAreas(Class cls, int tiles, bool obeyWorldCircle) { Print($"player areas of {tiles} tiles in class {cls.Name}"); }

	public static void AddQuestTargetConstraint(string areaName, Constraint constraint) { Print($"quest target {areaName} avoiding {constraint.Name}"); }

	// The quest's external objects are named in the variable externalObjects.
	public static ExternalObjectSet PlaceExternalObjects(Class cls, float distance)
	{
		ExternalObjectSet set = new ExternalObjectSet();
		foreach(string name in VariableGet("externalObjects", "").Split(',', StringSplitOptions.RemoveEmptyEntries))
		{
			ObjectDef def = new ObjectDef(name);
			s_ObjectDefs[def.mID] = def;
			set.ObjectList[name] = def;
			Print($"external object {name} (object {def.mID}) in class {cls.Name}");
		}
		return set;
	}
	#endregion

	#region Armies
	public static int CreateArmy(int playerID, string name)
	{
		Armies.Add(new Army { Player = playerID, Name = name });
		Print($"army {Armies.Count - 1} {name} of player {playerID}");
		return Armies.Count - 1;
	}

	public static void AddUnitsToArmy(int playerID, int armyID, int objectDefID)
	{
		string unit = s_ObjectDefs[objectDefID].Name;
		Armies[armyID].Units.Add(unit);
		Print($"army {armyID} of player {playerID} gets {unit}");
	}
	#endregion

	#region Triggers
	public static int CreateTrigger(string name)
	{
		return CreateTrigger(name, true, false, false, 0, false, false);
	}

	public static int CreateTrigger(string name, bool active, bool runImmediately, bool loop, int priority, bool orConditions, bool exclusive)
	{
		s_Trigger = new Trigger { ID = Triggers.Count, Name = name };
		Triggers.Add(s_Trigger);
		Print($"trigger {s_Trigger.ID} {name} active={active} runImmediately={runImmediately} loop={loop} priority={priority}");
		AddTriggerCondition("Always");
		return s_Trigger.ID;
	}

	public static void SwitchToTrigger(int triggerID) { s_Trigger = Triggers[triggerID]; }

	public static void RemoveTriggerCondition(string name)
	{
		s_Trigger.Conditions.RemoveAll(c => c.Name == name);
		Print($"trigger {s_Trigger.ID} condition {name} removed");
	}

	private static TriggerPart AddPart(List<TriggerPart> parts, string kind, string name)
	{
		TriggerPart part = new TriggerPart { Name = name };
		parts.Add(part);
		Print($"trigger {s_Trigger.ID} {kind} {name}");
		return part;
	}

	private static void SetParam(TriggerPart part, string key, object value)
	{
		part.Params[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
		Print($"    {key}={part.Params[key]}");
	}

	public static void AddTriggerEffect(string name) { s_Effect = AddPart(s_Trigger.Effects, "effect", name); }
	public static void SetTriggerEffectParam(string key, string value, bool reserved) { SetParam(s_Effect, key, value); }
	public static void SetTriggerEffectParamInt(string key, int value, bool reserved) { SetParam(s_Effect, key, value); }
	public static void SetTriggerEffectParamFloat(string key, float value, bool reserved) { SetParam(s_Effect, key, value); }
	public static void SetTriggerEffectParamArmy(string key, int playerID, int armyID, bool reserved) { SetParam(s_Effect, key, playerID + "," + armyID); }
	public static void SetTriggerEffectParamUnit(string key, int unitID, bool reserved) { SetParam(s_Effect, key, unitID); }

	public static void AddTriggerCondition(string name) { s_Condition = AddPart(s_Trigger.Conditions, "condition", name); }
	public static void SetTriggerConditionParam(string key, string value, bool reserved) { SetParam(s_Condition, key, value); }
	public static void SetTriggerConditionParamInt(string key, int value, bool reserved) { SetParam(s_Condition, key, value); }
	public static void SetTriggerConditionParamFloat(string key, float value, bool reserved) { SetParam(s_Condition, key, value); }

	public static string GetTriggerLocationString(float x, float z) { return Invariant($"{x},{z}"); }
	#endregion
}
