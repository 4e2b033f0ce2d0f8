using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameDataTests : GameTest
{
	/// <summary>
	/// The eUpgradeWeapon columns. RequireCore must be among them, or the whole table is refused
	/// (see the last test).
	/// </summary>
	const string UpgradeHeader = "PartsID,PlaneID,PartsLevel,NextUpgrade,RequireCore\n";

	/// <summary>
	/// The loader's errors and warnings are read from Console.Error. It is restored in finally so
	/// that a throwing action doesn't leave later tests writing into this log.
	/// </summary>
	static string CaptureLog(Action action)
	{
		TextWriter was = Console.Error;
		StringWriter log = new StringWriter();
		Console.SetError(log);
		try
		{
			action();
		}
		finally
		{
			Console.SetError(was);
		}
		return log.ToString();
	}

	static QGameDataTable Load(GAME_DATA_TYPE type, string name, string csv)
	{
		return new QGameDataTable(type, new TextAsset(name, csv));
	}

	[Fact]
	public void TheLoaderLoadsEveryTableAndRowsAreFoundByKeyAndKind()
	{
		string log = CaptureLog(() =>
		{
			new GameObject("QGameDataLoder").AddComponent<QGameDataLoder>();
			EngineDriver.Step();
		});

		// An empty log means every table loaded without a bad cell, a missing column or a repeated
		// key.
		Assert.Equal("", log);
		QGameDataMgr data = QGameDataMgr.Get;
		Assert.Equal(6, data.GetPlaneAbilityCount());
		Assert.Equal(4, data.GetSubAbilityCount());
		Assert.Equal(1002, data.FindPlaneAbilityData(1001).StepUpPlane[0]);
		Assert.Equal(1001, data.FindPlaneAbilityData(MAIN_PLANE_TYPE.SMALL).PlaneID);
		QDataUpGradeWeapon weapon = data.FindUpgradeWeaponData(1001, 2);
		Assert.Equal(100102, weapon.PartsID);
		Assert.Equal(100103, weapon.NextUpgrade);
		Assert.Equal(0, data.FindUpgradeWeaponData(weapon.NextUpgrade).NextUpgrade);
		Assert.Equal(121, data.FindSubAbilityData(SUB_TYPE.Laser1).SubID);
		// Context is a format string. Formatted with 2, it must give "Level 2".
		Assert.Equal("Level 2", string.Format(data.FindUIText(eUIText.MSG_FitSubpgradeScore).Context, 2));
		Assert.Equal(5, data.GetDataTable(GAME_DATA_TYPE.eFriendList).Count);
	}

	[Fact]
	public void ARowWithABadIntOrEnumCellIsLoggedAndSkipped()
	{
		QGameDataTable upgrades = null, tips = null;
		string log = CaptureLog(() =>
		{
			// Row 2's PartsLevel "two" is no int, so only the rows with keys 1 and 3 are kept.
			upgrades = Load(GAME_DATA_TYPE.eUpgradeWeapon, "Weapons", UpgradeHeader + "1,1001,1,2,0\n2,1001,two,3,100\n3,1001,3,0,200\n");
			// "NoSuchTip" is no eUIText name, so parsing it throws ArgumentException and that row
			// is dropped.
			tips = Load(GAME_DATA_TYPE.eHelperTip, "Tips", "MID,IDName,Context\n0,MSG_HepTxt1,Upgrade\n1,NoSuchTip,Evolve\n");
		});

		Assert.Equal(new[] { 1, 3 }, upgrades.m_containerData.Keys);
		Assert.Equal(new[] { 0 }, tips.m_containerData.Keys);
		Assert.StartsWith("Error: Can't convert [two] to int at line 2 in eUpgradeWeapon.PartsLevel" + Environment.NewLine
			+ "Error: Error on CreateTable(Tips<eHelperTip>) at line 2: System.ArgumentException", log);
	}

	[Fact]
	public void ARepeatedKeyIsLoggedAndTheFirstRowKept()
	{
		QGameDataTable table = null;
		string log = CaptureLog(() =>
		{
			// Both rows have key 1. The second (PlaneID 1002) is dropped with a warning, not the
			// first overwritten.
			table = Load(GAME_DATA_TYPE.eUpgradeWeapon, "Weapons", UpgradeHeader + "1,1001,1,2,0\n1,1002,1,2,0\n");
		});

		Assert.Equal(1, table.GetCount());
		Assert.Equal(1001, ((QDataUpGradeWeapon)table.FindData(1)).PlaneID);
		// Newlines are normalised so the check holds with either line-ending convention.
		Assert.Equal("Warning: already hash key index(1) eUpgradeWeapon : Weapons\n", log.Replace("\r", ""));
	}

	[Fact]
	public void ATableWithoutAnIntColumnIsRefused()
	{
		QGameDataTable table = null;
		string log = CaptureLog(() =>
		{
			// A missing int column refuses the whole table, so even the two well-formed rows are
			// not loaded.
			table = Load(GAME_DATA_TYPE.eUpgradeWeapon, "Weapons", "PartsID,PlaneID,PartsLevel,NextUpgrade\n1,1001,1,2\n2,1001,2,0\n");
		});

		Assert.Equal(0, table.GetCount());
		Assert.Equal("Error: Doesn't exist column [RequireCore] in Weapons:eUpgradeWeapon\n", log.Replace("\r", ""));
	}
}
