/*
 * Runs the whole script through Host.RunMain with chosen map variables, then checks the lines it
 * printed and the triggers it made on RandomMap. One theory checks that terrain, hunting areas and
 * the nugget count follow the map size, and another checks that the player level sets the tier and
 * the nugget stats.
 */
using System.Linq;
using Xunit;

public class MapTests
{
	[Theory]
	[InlineData("Small", 2)]
	[InlineData("Standard", 3)]
	[InlineData("LARGE", 4)]
	public void Main_MakesTheNavalMapOnItsTerrainWithNuggetsByMapSize(string mapSize, int nuggetsPerPlayer)
	{
		// Two players are fixed, so only the map size changes the nugget count checked below.
		Host.RunMain("mapSize=" + mapSize, "players=2");

		Assert.Contains("water Greek Isles Water height 5 depth 2", RandomMap.Printed);
		Assert.Contains(RandomMap.Printed, l => l.StartsWith("area south island:") && l.Contains("Mix=Greek Isles Grass"));
		Assert.Contains(RandomMap.Printed, l => l.StartsWith("area forest0:") && l.Contains("ForestType=Greek Forest"));

		// A herd of deer for gaia in each hunting area, one fewer than five for each player with gaia.
		Assert.Equal(14, RandomMap.Printed.Count(l => l.StartsWith("place Deer herd (") && l.EndsWith(" Deer) for player 0 in area Greek Deer hunting area x1")));
		// Each of the 14 deer herds needs its own hunting area, and every one of them must keep
		// away from water.
		Assert.Equal(14, RandomMap.Printed.Count(l => l.StartsWith("area Greek Deer hunting area: ") && l.Contains("Constraint=avoid water")));

		string nuggets = Assert.Single(RandomMap.Printed, l => l.StartsWith("place Nugget (1 Nugget) for player 0 at 0.5,0.5 "));
		// The count is nuggets per player times the two players, so "Small" expects " x4" and
		// "LARGE" expects " x8".
		Assert.Contains(" x" + nuggetsPerPlayer * 2 + " avoiding nugget vs player, nugget vs quest target, nugget vs cliff, nugget vs nugget, nugget vs water", nuggets);
	}

	/// <summary>
	/// Each row gives a player level, the expected tier, and the expected nugget hit points, melee
	/// and ranged values; for example, level 32 gives tier 2 and 225 hit points.
	/// </summary>
	[Theory]
	[InlineData("5", "0", new[] { "150", "0.18", "0.15" })]
	[InlineData("32", "2", new[] { "225", "0.27", "0.27" })]
	[InlineData("99", "4", new[] { "700", "0.7", "0.7" })]
	public void Main_SetsTheTierAndTheNuggetsFromThePlayerLevel(string playerLevel, string tier, string[] nuggetHpMeleeRanged)
	{
		Host.RunMain("playerLevel=" + playerLevel);

		RandomMap.Trigger gt = Host.Trigger("GT_1001");
		RandomMap.TriggerPart questVar = gt.Effects.Single(e => e.Name == "Quest Var Set");
		Assert.Equal("GT_PlayerTier", questVar.Params["QVName"]);
		Assert.Equal(tier, questVar.Params["Value"]);

		// The three nugget changes must come in the order Field 0, 1, 2, so the deltas line up
		// with hit points, melee and ranged.
		RandomMap.TriggerPart[] nugget = gt.Effects.Where(e => e.Name == "Modify ProtoUnit").ToArray();
		Assert.All(nugget, e => Assert.Equal("0 Nugget Absolute", e.Params["PlayerID"] + " " + e.Params["ProtoUnit"] + " " + e.Params["Relativity"]));
		Assert.Equal(new[] { "0", "1", "2" }, nugget.Select(e => e.Params["Field"]));
		Assert.Equal(nuggetHpMeleeRanged, nugget.Select(e => e.Params["Delta"]));
	}
}
