/*
 * Runs the script, or calls its effect helpers one by one, and compares the triggers and armies
 * recorded on RandomMap through Host.Describe strings. The tests check that the pirate fleet
 * patrol loops, that the enemies-defeated quest is built per computer player, and how each effect
 * helper formats its parameters.
 */
using System.Linq;
using Xunit;

public class TriggerTests
{
	[Fact]
	public void FleetPatrol_SendsTheQuestShipsRoundThreePoints()
	{
		// Pirate_Camp sits in the list among the ships, and the fleet check below expects it to be
		// left out.
		Host.RunMain("externalObjects=SecondaryObjective_Catapult,SecondaryObjective_Trireme,Pirate_Camp,SecondaryObjective_Fireship");

		RandomMap.Army fleet = RandomMap.Armies.Single(a => a.Name == "PIRATE_FLEET");
		Assert.Equal(4, fleet.Player);
		Assert.Equal(new[] { "SecondaryObjective_Catapult", "SecondaryObjective_Trireme", "SecondaryObjective_Fireship" }, fleet.Units);

		RandomMap.Trigger start = Host.Trigger("FLEET_PATROL_START");
		RandomMap.Trigger[] patrol = { Host.Trigger("FLEET_PATROL_1"), Host.Trigger("FLEET_PATROL_2"), Host.Trigger("FLEET_PATROL_3") };
		Assert.Contains("Timer: Time=20", start.Conditions.Select(Host.Describe));
		// The start trigger's only effect fires the first patrol leg, after a 20 timer.
		Assert.Equal("Fire Event: EventID=" + patrol[0].ID, Host.Describe(Assert.Single(start.Effects)));
		for(int i = 0; i < 3; i++)
		{
			RandomMap.TriggerPart move = Assert.Single(patrol[i].Effects);
			// SrcArmy is "player,index", where the index is the fleet's position in
			// RandomMap.Armies.
			Assert.StartsWith("Army Move: SrcArmy=4," + RandomMap.Armies.IndexOf(fleet) + " DstPoint=", Host.Describe(move));
			// Each leg fires the next one and the last wraps round: for i=2, (2+1)%3 gives 0, so
			// leg 3 fires leg 1.
			Assert.EndsWith(" AttackMove=true EventID=" + patrol[(i + 1) % 3].ID, Host.Describe(move));
		}
	}

	[Fact]
	public void CustomEnemiesDefeated_CompletesTheQuestWhenTheComputersAreDefeated()
	{
		// With three players, the computer opponents checked below are players 2 and 3.
		Host.RunMain("CustomEnemiesDefeatedQuestID=7", "players=3");

		RandomMap.Trigger main = Host.Trigger("Custom_DM_MAIN");
		Assert.Equal("Quest Objective : Complete: QuestID=7 ObjectiveName=EnemiesDefeated", Host.Describe(Assert.Single(main.Effects)));
		Assert.Contains("Quest Var Check: QVName=TEAM1_DefeatedOrNonEnemy Oper=== Value=1", main.Conditions.Select(Host.Describe));

		// Skip(1) passes over the first condition, and the rest give two unit counts for each
		// computer player, in player order.
		Assert.Equal(new[] {
			"Player Unit Count: PlayerID=2 ProtoUnit=AbstractTownCenter Oper=< Count=1",
			"Player Unit Count: PlayerID=2 ProtoUnit=LogicalTypeNeededForVictory Oper=< Count=3",
			"Player Unit Count: PlayerID=3 ProtoUnit=AbstractTownCenter Oper=< Count=1",
			"Player Unit Count: PlayerID=3 ProtoUnit=LogicalTypeNeededForVictory Oper=< Count=3",
		}, Host.Trigger("Custom_DM_T1_Fallback").Conditions.Skip(1).Select(Host.Describe));
		Assert.Equal(new[] {
			"AI Func: PlayerID=2 FnName=RMUpdate_AllowAutoResign Parameter=1",
			"AI Func: PlayerID=3 FnName=RMUpdate_AllowAutoResign Parameter=1",
		}, Host.Trigger("Custom_DM_AllowAutoResign").Effects.Select(Host.Describe));
		// Either case sets the team variable that Custom_DM_MAIN checks: the player is no longer
		// active, or its diplomacy with player 1 changes to enemy.
		foreach(int player in new[] { 2, 3 })
		{
			RandomMap.Trigger case1 = Host.Trigger("Custom_DM_T1_P" + player + "_Case1");
			RandomMap.Trigger case2 = Host.Trigger("Custom_DM_T1_P" + player + "_Case2");
			Assert.Equal("Player Active: Player=" + player, Host.Describe(Assert.Single(case1.Conditions)));
			Assert.Equal("Diplomacy Change: Player1=" + player + " Status=enemy Player2=1", Host.Describe(Assert.Single(case2.Conditions)));
			Assert.All(new[] { case1, case2 }, t => Assert.Equal("Quest Var Set: QVName=TEAM1_DefeatedOrNonEnemy Value=1", Host.Describe(Assert.Single(t.Effects))));
		}

		// RunMain resets first, so a quest ID of 0 must leave no Custom_DM_ trigger at all.
		Host.RunMain("CustomEnemiesDefeatedQuestID=0", "players=3");
		Assert.DoesNotContain(RandomMap.Triggers, t => t.Name.StartsWith("Custom_DM_"));
	}

	[Fact]
	public void TriggerEffects_AddTheirEffectWithItsParameters()
	{
		// Main is not run here, so the only trigger is the one created next, and every effect
		// lands on it.
		Host.Reset();
		RandomMap.CreateTrigger("effects");
		RMScript script = new RMScript();

		script.TriggerEffect_PlayerDestroyAllUnits(2);
		script.TriggerEffect_ModifyUnit();
		script.TriggerEffect_ModifyProtounit(1, "Nugget", ModifyProtoUnitFields.RangedDPS, 2.5f);
		// Heading=0 is added even though it is never passed.
		script.TriggerEffect_ArmyDeploy(4, 0, "Trireme", "10,20", 3, "false");
		script.TriggerEffect_ArmyMove(4, 0, "10,20", "true");
		// EventID appears only when it is given, as the previous call shows.
		script.TriggerEffect_ArmyMove(4, 0, "10,20", "false", 5);

		// A helper with no parameters still gives "Name: ", with the trailing space from Describe.
		Assert.Equal(new[] {
			"Player Destroy All Units: Player=2",
			"Modify Unit: ",
			"Modify ProtoUnit: PlayerID=1 ProtoUnit=Nugget Field=2 Delta=2.5 Relativity=Absolute",
			"Army Deploy: SrcArmy=4,0 ProtoName=Trireme Location=10,20 Count=3 Heading=0 Clear=false",
			"Army Move: SrcArmy=4,0 DstPoint=10,20 AttackMove=true",
			"Army Move: SrcArmy=4,0 DstPoint=10,20 AttackMove=false EventID=5",
		}, RandomMap.Triggers.Single().Effects.Select(Host.Describe));
	}
}
