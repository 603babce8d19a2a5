/// <Summary>
/// This script contains the actual script classed used when building triggers. 
/// 
/// WARNING: Changing the name of the class will break all levels using script 
/// triggers.
/// </Summary>
public partial class RMScript : RandomMap
{
    //---------------------------------------------------------------------------
    //---------------------------------------------------------------------------
    //---------------------------------------------------------------------------
    // Trigger script interaction.

    #region AI-related t-effects

    //==============================
    public void TriggerEffect_AICreateDefendPlan( int armyPlayerID, int armyID,
            string strPlanName, string strPos,float engageRange,
            int evaluationFrequency, float gatherDist )
    {
        // Each method below builds one trigger effect the same way: it adds the effect by its
        // display name, then sets each parameter by key. The parameter setters take no effect
        // handle, so which effect they write to rests on call order, and they must follow the
        // AddTriggerEffect call in the same method. The effect name and keys are matched as exact
        // strings, so a change in spelling, spacing or case here changes what gets looked up.
        RandomMap.AddTriggerEffect( "AI Create Defend Plan" );

        // The army is passed as two numbers, the owning player and the army's own ID.
        // SetTriggerEffectParamArmy takes them together, so both must name the same army.
        RandomMap.SetTriggerEffectParamArmy( "SrcArmy", armyPlayerID, armyID, false );
        RandomMap.SetTriggerEffectParam( "PlanName", strPlanName, false );
        RandomMap.SetTriggerEffectParam( "Area", strPos, false );
        RandomMap.SetTriggerEffectParamFloat( "EngageRange", engageRange, false );
        RandomMap.SetTriggerEffectParamInt( "EvaluationFrequency", evaluationFrequency, false );
        RandomMap.SetTriggerEffectParamFloat( "GatherDistance", gatherDist, false );
    }
    #endregion
    #region Quest-related t-effects
    //==============================
    public void TriggerEffect_QuestVarEcho( string strQuestVar )
    {
        // Builds an effect with just one parameter, the quest variable name. The name is sent as
        // given and is not checked here.
        RandomMap.AddTriggerEffect( "Quest Var Echo" );
        RandomMap.SetTriggerEffectParam( "QVName", strQuestVar, false );
    }
    //==============================
    public void TriggerEffect_QuestVarModify( string strQuestVar, string strOp, int val )
    {
        // Modify sends the operator as a plain string next to an integer operand. It differs from
        // Quest Var Set below, which takes no operator and only a value.
        RandomMap.AddTriggerEffect( "Quest Var Modify" );
        RandomMap.SetTriggerEffectParam( "QVName", strQuestVar, false );
        // The operator string is passed through unchanged, and this class does not check that it
        // is one the effect accepts.
        RandomMap.SetTriggerEffectParam( "Oper", strOp, false );
        RandomMap.SetTriggerEffectParamInt( "Value", val, false );
    }
    /// <summary>
    /// Unlike the Modify form above, this effect is built with only a name and a value.
    /// </summary>
    public void TriggerEffect_QuestVarSet( string strQuestVar, int val )
    {
        RandomMap.AddTriggerEffect( "Quest Var Set" );
        RandomMap.SetTriggerEffectParam( "QVName", strQuestVar, false );
        RandomMap.SetTriggerEffectParamInt( "Value", val, false );
    }

    //==============================
    public void TriggerEffect_QuestObjectiveFail( int questID, string strObjectiveName )
    {
        // Fail and Complete below use the same two keys, QuestID and ObjectiveName, and differ
        // only in the effect name. The name string includes spaces around the colon, and those
        // spaces are part of the match.
        RandomMap.AddTriggerEffect("Quest Objective : Fail");
        RandomMap.SetTriggerEffectParamInt( "QuestID", questID, false );
        RandomMap.SetTriggerEffectParam( "ObjectiveName", strObjectiveName, false );
    }
    //==============================
    public void TriggerEffect_QuestObjectiveComplete( int questID, string strObjectiveName )
    {
        RandomMap.AddTriggerEffect( "Quest Objective : Complete" );
        RandomMap.SetTriggerEffectParamInt( "QuestID", questID, false );
        RandomMap.SetTriggerEffectParam( "ObjectiveName", strObjectiveName, false );
    }
    #endregion
    #region Unit-related t-effects
    //==============================
    public void TriggerEffect_ForbidAndDisableUnit( int playerID, string strUnit )
    {
        // Forbid and Unforbid below use the same keys, PlayerID and ProtoUnit, so a call to one
        // can be undone by a call to the other with the same arguments.
        RandomMap.AddTriggerEffect( "Forbid and Disable Unit" );
        RandomMap.SetTriggerEffectParamInt( "PlayerID", playerID, false );
        RandomMap.SetTriggerEffectParam( "ProtoUnit", strUnit, false );
    }
    //==============================
    public void TriggerEffect_ModifyUnit()
    {
        // Adds the effect but sets no parameters. Any parameters it needs must be set by the
        // caller after this returns, using the RandomMap setters directly.
        RandomMap.AddTriggerEffect( "Modify Unit" );
    }
    //==============================
    public void TriggerEffect_ModifyProtounit(int playerID, 
        string strUnit, ModifyProtoUnitFields field, float delta)
    {
        // Convenience overload that fills in relativity as the string "Absolute" and forwards
        // every other argument unchanged. For example, (1, "X", f, 5) becomes (1, "X", f, 5,
        // "Absolute").
        TriggerEffect_ModifyProtounit(playerID, strUnit, field, delta, "Absolute");
    }
    public void TriggerEffect_ModifyProtounit( int playerID, 
        string strUnit, ModifyProtoUnitFields field, float delta, 
        string strRelativity )
    {
        // Full overload that writes five parameters: player, proto-unit name, field, delta, and
        // relativity.
        RandomMap.AddTriggerEffect( "Modify ProtoUnit" );
        RandomMap.SetTriggerEffectParamInt( "PlayerID", playerID, false );
        RandomMap.SetTriggerEffectParam( "ProtoUnit", strUnit, false );
        // The enum is cast to its underlying integer before sending. Because of this, reordering
        // or renumbering ModifyProtoUnitFields members changes which field the effect writes.
        RandomMap.SetTriggerEffectParamInt( "Field", (int)field, false );
        RandomMap.SetTriggerEffectParamFloat( "Delta", delta, false );
        // Relativity is free text; only the short overload supplies a default value.
        RandomMap.SetTriggerEffectParam( "Relativity", strRelativity, false );
    }
    //==============================
    public void TriggerEffect_UnforbidAndEnableUnit( int playerID, string strUnit )
    {
        RandomMap.AddTriggerEffect( "Unforbid and Enable Unit" );
        RandomMap.SetTriggerEffectParamInt( "PlayerID", playerID, false );
        RandomMap.SetTriggerEffectParam( "ProtoUnit", strUnit, false );
    }
    #endregion
    #region Player-related t-effects
    //==============================
    public void TriggerEffect_SetPlayerDefeated( int playerID )
    {
        // This and the two Destroy effects below use the key "Player", not the "PlayerID" used by
        // most other effects here. Copy the key from the effect being built, not from a
        // neighbouring method.
        RandomMap.AddTriggerEffect( "Set Player Defeated" );
        RandomMap.SetTriggerEffectParamInt( "Player", playerID, false );
    }
    //==============================
    public void TriggerEffect_PlayerDestroyAllUnits( int playerID )
    {
        RandomMap.AddTriggerEffect( "Player Destroy All Units" );
        RandomMap.SetTriggerEffectParamInt( "Player", playerID, false );
    }
    //==============================
    public void TriggerEffect_PlayerDestroyAllBuildings( int playerID )
    {
        RandomMap.AddTriggerEffect( "Player Destroy All Buildings" );
        RandomMap.SetTriggerEffectParamInt( "Player", playerID, false );
    }

    //==============================
    public void TriggerEffect_FlareMinimap( int playerID, float duration, 
            string strPos, string strFlashBool )
    {
        // The position and the flash flag are both strings and are sent as given. Duration is sent
        // as a float.
        RandomMap.AddTriggerEffect( "Flare Minimap" );
        RandomMap.SetTriggerEffectParamInt( "PlayerID", playerID, false );
        RandomMap.SetTriggerEffectParamFloat( "Duration", duration, false );
        RandomMap.SetTriggerEffectParam( "Position", strPos, false );
        // The flag goes in as text, not as a bool. The caller decides its format.
        RandomMap.SetTriggerEffectParam( "Flash", strFlashBool, false );
    } 
    //==============================
    public void TriggerEffect_FlashUI( string strName, int flashLimit, 
            float colorR, float colorG, float colorB )
    {
        // Addresses a UI element by name. Its colour is sent as three separate float channels,
        // ColorR, ColorG and ColorB.
        RandomMap.AddTriggerEffect( "Flash UI" );
        RandomMap.SetTriggerEffectParam( "Name", strName, false );
        RandomMap.SetTriggerEffectParamInt( "FlashLimit", flashLimit, false );
        // The three colour channels are set one after another under their own keys, and no range
        // is enforced here.
        RandomMap.SetTriggerEffectParamFloat( "ColorR", colorR, false );
        RandomMap.SetTriggerEffectParamFloat( "ColorG", colorG, false );
        RandomMap.SetTriggerEffectParamFloat( "ColorB", colorB, false );
    }
    #endregion
    #region Counter-related t-effects
    //==============================
    public void TriggerEffect_CounterAddTimer( string strName, int startTime, 
            int endTime, string strMsg, int eventID )
    {
        // Builds a timer from start and stop times, a message, and an event to fire. The timer is
        // identified by the Name parameter.
        RandomMap.AddTriggerEffect( "Counter:Add Timer" );
        RandomMap.SetTriggerEffectParam( "Name", strName, false );
        // The method's startTime and endTime arguments go to the keys "Start" and "Stop". Nothing
        // here checks that start comes before stop.
        RandomMap.SetTriggerEffectParamInt( "Start", startTime, false );
        RandomMap.SetTriggerEffectParamInt( "Stop", endTime, false );
        RandomMap.SetTriggerEffectParam( "Msg", strMsg, false );
        // This effect's key is "Event", while Army Move below uses "EventID" for a similar value.
        // Keys are specific to each effect.
        RandomMap.SetTriggerEffectParamInt( "Event", eventID, false );
    }
    #endregion
    #region Scenario-related t-effects
    //==============================
    public void TriggerEffect_SetLighting( string setName, float fadeTime )
    {
        // Selects a lighting set by name and sends a fade time as a float.
        RandomMap.AddTriggerEffect( "Set Lighting" );
        RandomMap.SetTriggerEffectParam( "SetName", setName, false );
        RandomMap.SetTriggerEffectParamFloat( "FadeTime", fadeTime, false );
    }
    #endregion
    #region Army-related t-effects
    //==============================
    public void TriggerEffect_ArmyBuildBuilding( int armyPlayerID, int armyID, 
            string strUnit, string strPos )
    {
        // Army effects identify the army through the SrcArmy parameter. This one also sends a
        // proto-unit name and a destination point string.
        RandomMap.AddTriggerEffect( "Army Build Building" );
        RandomMap.SetTriggerEffectParamArmy( "SrcArmy", armyPlayerID, armyID, false );
        RandomMap.SetTriggerEffectParam( "ProtoUnit", strUnit, false );
        RandomMap.SetTriggerEffectParam( "DstPoint", strPos, false );
    }
    //==============================
    public void TriggerEffect_ArmyFlash( int armyPlayerID, int armyID, float duration )
    {
        // Sends only the army and a float duration.
        RandomMap.AddTriggerEffect( "Army Flash" );
        RandomMap.SetTriggerEffectParamArmy( "SrcArmy", armyPlayerID, armyID, false );
        RandomMap.SetTriggerEffectParamFloat( "Duration", duration, false );
    }
    //==============================
    public void TriggerEffect_ArmyConvert( int armyPlayerID, int armyID, int playerIDConvert )
    {
        // The second player ID names the player the army is converted to. It is separate from
        // armyPlayerID, which only locates the army.
        RandomMap.AddTriggerEffect( "Army Convert" );
        RandomMap.SetTriggerEffectParamArmy( "SrcArmy", armyPlayerID, armyID, false );
        RandomMap.SetTriggerEffectParamInt( "PlayerID", playerIDConvert, false );
    }
    //==============================
    public void TriggerEffect_ArmyMove( int armyPlayerID, int armyID, string strDestPos, string strBoolAttackMove )
    {
        // Army Move without an event: only the army, destination and attack-move flag are set.
        RandomMap.AddTriggerEffect( "Army Move" );
        RandomMap.SetTriggerEffectParamArmy( "SrcArmy", armyPlayerID, armyID, false );
        RandomMap.SetTriggerEffectParam( "DstPoint", strDestPos, false );
        RandomMap.SetTriggerEffectParam( "AttackMove", strBoolAttackMove, false );
    }
    //==============================
    public void TriggerEffect_ArmyMove( int armyPlayerID, int armyID, string strDestPos, string strBoolAttackMove, int eventID )
    {
        // Same as the overload above, plus an EventID parameter. Both overloads add the same "Army
        // Move" effect, so they differ only in whether EventID is written.
        RandomMap.AddTriggerEffect( "Army Move" );
        RandomMap.SetTriggerEffectParamArmy( "SrcArmy", armyPlayerID, armyID, false );
        RandomMap.SetTriggerEffectParam( "DstPoint", strDestPos, false );
        RandomMap.SetTriggerEffectParam( "AttackMove", strBoolAttackMove, false );
        // EventID is written last, after the three parameters shared with the shorter overload.
        RandomMap.SetTriggerEffectParamInt( "EventID", eventID, false );
    }
    //==============================
    public void TriggerEffect_ArmyDeploy( int armyPlayerID, int armyID, string strUnit, string strPos, int count, string strBoolClear )
    {
        // Overload without heading that forwards a heading of 0. For example, a call with count 4
        // becomes the full call with count 4 and heading 0.
        TriggerEffect_ArmyDeploy( armyPlayerID, armyID, strUnit, strPos, count, 0, strBoolClear );
    }
    //==============================
    public void TriggerEffect_ArmyDeploy( int armyPlayerID, int armyID, string strUnit, string strPos, int count, int heading, string strBoolClear )
    {
        // The army deploy effect uses the keys "ProtoName" and "Location", not the "ProtoUnit" and
        // "DstPoint" used by Army Build Building.
        RandomMap.AddTriggerEffect( "Army Deploy" );
        RandomMap.SetTriggerEffectParamArmy( "SrcArmy", armyPlayerID, armyID, false );
        RandomMap.SetTriggerEffectParam( "ProtoName", strUnit, false );
        RandomMap.SetTriggerEffectParam( "Location", strPos, false );
        RandomMap.SetTriggerEffectParamInt( "Count", count, false );
        // Heading is sent as an integer, and no range is checked here.
        RandomMap.SetTriggerEffectParamInt( "Heading", heading, false );
        RandomMap.SetTriggerEffectParam( "Clear", strBoolClear, false );
    }

    //==============================
    public void TriggerEffect_ArmySetStance( int armyPlayerID, int armyID, string stanceStr )
    {
        // The stance is passed as free text under the key "Stance".
        RandomMap.AddTriggerEffect( "Army Set Stance" );
        RandomMap.SetTriggerEffectParamArmy( "SrcArmy", armyPlayerID, armyID, false );
        RandomMap.SetTriggerEffectParam( "Stance", stanceStr, false );
    }
    #endregion
    #region Diplomacy-related t-effects
    //==============================
    public void TriggerEffect_Diplomacy( int player1ID, string strStatus, int player2ID )
    {
        // Both-way and one-way diplomacy use the same three keys and differ only in the effect
        // name. The status string sits between the two player IDs.
        RandomMap.AddTriggerEffect( "Diplomacy" );
        RandomMap.SetTriggerEffectParamInt( "Player1", player1ID, false );
        RandomMap.SetTriggerEffectParam( "Status", strStatus, false );
        RandomMap.SetTriggerEffectParamInt( "Player2", player2ID, false );
    }
    //==============================
    public void TriggerEffect_DiplomacyOneWay( int player1ID, string strStatus, int player2ID )
    {
        // Same parameters as the method above. Only the effect name "Diplomacy One Way" differs.
        RandomMap.AddTriggerEffect( "Diplomacy One Way" );
        RandomMap.SetTriggerEffectParamInt( "Player1", player1ID, false );
        RandomMap.SetTriggerEffectParam( "Status", strStatus, false );
        RandomMap.SetTriggerEffectParamInt( "Player2", player2ID, false );
    }

    #endregion
    #region Resource-related t-effects
    //==============================
    public void TriggerEffect_GrantResources( int playerID, string strResource, int amount )
    {
        // The resource is named by string and the amount is an integer. The amount is sent as
        // given, with no sign or range check.
        RandomMap.AddTriggerEffect( "Grant Resources" );
        RandomMap.SetTriggerEffectParamInt( "PlayerID", playerID, false );
        RandomMap.SetTriggerEffectParam( "ResName", strResource, false );
        RandomMap.SetTriggerEffectParamInt( "Amount", amount, false );
    }
    #endregion
    #region Revealer-related t-effects
    //==============================
    public void TriggerEffect_RevealerCreate( int playerID, string strRevealerName, string strPos, float distLOS, string strBoolBlackmapOnly )
    {
        // Creates a revealer with a name given by the caller. Set Active State below refers back
        // to it by that same RevealerName string, so the two must match exactly.
        RandomMap.AddTriggerEffect( "Revealer : Create" );
        RandomMap.SetTriggerEffectParamInt( "PlayerID", playerID, false );
        RandomMap.SetTriggerEffectParam( "RevealerName", strRevealerName, false );
        RandomMap.SetTriggerEffectParam( "RevealerLoc", strPos, false );
        RandomMap.SetTriggerEffectParamFloat( "RevealerLOS", distLOS, false );
        // BlackmapOnly is a flag written as text, like the other string flags in this class.
        RandomMap.SetTriggerEffectParam( "BlackmapOnly", strBoolBlackmapOnly, false );
    }
    //==============================
    public void TriggerEffect_RevealerSetActiveState( string strRevealerName, string strBool )
    {
        // Refers to a revealer only by name, so it relies on a revealer with that name having been
        // created.
        RandomMap.AddTriggerEffect( "Revealer : Set Active State" );
        RandomMap.SetTriggerEffectParam( "RevealerName", strRevealerName, false );
        RandomMap.SetTriggerEffectParam( "ActiveState", strBool, false );
    }
    #endregion
    #region typical t-effects
    //==============================
    public void TriggerEffect_AIFunc( int playerID, string strFuncName, int parameter )
    {
        // Sends a function name with one integer argument for the given player.
        RandomMap.AddTriggerEffect( "AI Func" );
        RandomMap.SetTriggerEffectParamInt( "PlayerID", playerID, false );
        RandomMap.SetTriggerEffectParam( "FnName", strFuncName, false );
        RandomMap.SetTriggerEffectParamInt( "Parameter", parameter, false );
    }
    //==============================
    public void TriggerEffect_UnitCreateMulti( int playerID, string strUnit, string strPos, int count, int heading )
    {
        // Multi differs from Unit Create below by adding Count and Heading. The other three keys
        // are the same.
        RandomMap.AddTriggerEffect( "Unit Create Multi" );
        RandomMap.SetTriggerEffectParamInt( "PlayerID", playerID, false );
        RandomMap.SetTriggerEffectParam( "ProtoName", strUnit, false );
        RandomMap.SetTriggerEffectParam( "Location", strPos, false );
        RandomMap.SetTriggerEffectParamInt( "Count", count, false );
        RandomMap.SetTriggerEffectParamInt( "Heading", heading, false );
    }
    //==============================
    public void TriggerEffect_UnitCreate( int playerID, string strUnit, string strPos )
    {
        // Creates a unit from player, proto name and location only.
        RandomMap.AddTriggerEffect( "Unit Create" );
        RandomMap.SetTriggerEffectParamInt( "PlayerID", playerID, false );
        RandomMap.SetTriggerEffectParam( "ProtoName", strUnit, false );
        RandomMap.SetTriggerEffectParam( "Location", strPos, false );
    }

    //==============================
    public void TriggerEffect_SetTechStatus( int playerID, int techID, int statusToSet )
    {
        // Tech and status are both plain integers, passed through without checks.
        RandomMap.AddTriggerEffect( "Set Tech Status" );
        RandomMap.SetTriggerEffectParamInt( "PlayerID", playerID, false );
        RandomMap.SetTriggerEffectParamInt( "TechID", techID, false );
        RandomMap.SetTriggerEffectParamInt( "Status", statusToSet, false );
    }
    //==============================
    public void TriggerEffect_FireEvent( int triggerID )
    {
        // The argument named triggerID is written under the key "EventID".
        RandomMap.AddTriggerEffect( "Fire Event" );
        RandomMap.SetTriggerEffectParamInt("EventID", triggerID, false );
    }
    //==============================
    public void TriggerEffect_RenderFogBlackMap( string boolShowFog, string boolShowBlackMap )
    {
        // The fog and black-map switches are two separate string flags.
        RandomMap.AddTriggerEffect( "Render Fog/Black Map" );
        RandomMap.SetTriggerEffectParam( "Fog", boolShowFog, false );
        RandomMap.SetTriggerEffectParam( "Black", boolShowBlackMap, false );
    }
    //==============================
    public void TriggerEffect_PlaySoundSet( string strSetName )
    {
        // Selects a sound set by name under the key "SetName", the same key Set Lighting uses for
        // its set.
        RandomMap.AddTriggerEffect( "Play SoundSet" );
        RandomMap.SetTriggerEffectParam( "SetName", strSetName, false );
    }

    public void TriggerEffect_AttachEffect(int unitID, string filename )
    {
        // The source is a unit ID, not a player or army. It is set with SetTriggerEffectParamUnit.
        RandomMap.AddTriggerEffect("Attach Effect");
        // The unit parameter goes under "SrcObject", followed by the file name.
        RandomMap.SetTriggerEffectParamUnit("SrcObject", unitID, false );
        RandomMap.SetTriggerEffectParam("Filename", filename, false );
    }

	
    #endregion
    #region Trigger conditions
    //==============================
    public void TriggerCondition_Timer( float time )
    {
        // Conditions follow the same pattern as effects but use the condition setters. The setters
        // must come after AddTriggerCondition, because they also take no handle. The time is sent
        // as a float.
        RandomMap.AddTriggerCondition( "Timer" );
        RandomMap.SetTriggerConditionParamFloat( "Time", time, false );
    }
    //==============================
    public void TriggerCondition_QuestVarCheck( string strQuestVar, string strOp, int val )
    {
        // Uses the same QVName, Oper and Value keys as Quest Var Modify, but here the operator is
        // used for a comparison check.
        RandomMap.AddTriggerCondition( "Quest Var Check" );
        RandomMap.SetTriggerConditionParam( "QVName", strQuestVar, false );
        RandomMap.SetTriggerConditionParam( "Oper", strOp, false );
        RandomMap.SetTriggerConditionParamInt( "Value", val, false );
    }
    //==============================
    public void TriggerCondition_PlayerUnitCount( int playerID, string strUnit, string strOp, int count )
    {
        // Checks a player's count of one proto-unit against count using the operator string.
        RandomMap.AddTriggerCondition( "Player Unit Count" );
        RandomMap.SetTriggerConditionParamInt( "PlayerID", playerID, false );
        RandomMap.SetTriggerConditionParam( "ProtoUnit", strUnit, false );
        RandomMap.SetTriggerConditionParam( "Oper", strOp, false );
        RandomMap.SetTriggerConditionParamInt( "Count", count, false );
    }
    //==============================
    public void TriggerCondition_PlayerActive( int playerID )
    {
        // Uses the key "Player", as the player-related effects above do.
        RandomMap.AddTriggerCondition( "Player Active" );
        RandomMap.SetTriggerConditionParamInt( "Player", playerID, false );
    }
    //==============================
    public void TriggerCondition_DiplomacyChange( int player1ID, string strStatus, int player2ID )
    {
        // Takes the same three parameters as the Diplomacy effect, but as a condition.
        RandomMap.AddTriggerCondition( "Diplomacy Change" );
        RandomMap.SetTriggerConditionParamInt( "Player1", player1ID, false );
        RandomMap.SetTriggerConditionParam( "Status", strStatus, false );
        RandomMap.SetTriggerConditionParamInt( "Player2", player2ID, false );
    }
    #endregion
    
	
}
