using System;
using UnityEngine;
using Xunit;

// The level rules that need no scene: stars by time and by cargo count, SetStarNum, AddScenario's totals.
[Collection("engine")]
public class LevelRulesTests
{
	public LevelRulesTests() { Engine.Reset(); }

	[Fact]
	public void StarsByTimeTakeTheFirstLimitTheTimeIsWithin()
	{
		LevelDescriptor ld = new LevelDescriptor();
		ld.InitRewardsTime(DateTime.Parse("00:03:00"), DateTime.Parse("00:02:00"), DateTime.Parse("00:01:00"));
		Assert.Equal(0, ld.actRevardType);
		// The first argument is the one-star limit and the last is the three-star one. The limits
		// are inclusive, so 1:00 gives 3, 1:30 gives 2, 3:00 still gives 1 and 3:01 gives none.
		Assert.Equal(3, ld.GetRewardStarsNumInTime(DateTime.Parse("00:01:00")));
		Assert.Equal(2, ld.GetRewardStarsNumInTime(DateTime.Parse("00:01:30")));
		Assert.Equal(1, ld.GetRewardStarsNumInTime(DateTime.Parse("00:03:00")));
		Assert.Equal(0, ld.GetRewardStarsNumInTime(DateTime.Parse("00:03:01")));
	}

	[Fact]
	public void StarsByCargoCountNeedTheLimitReached()
	{
		LevelDescriptor ld = new LevelDescriptor();
		ld.InitRewardsCar(1, 3, 5);
		Assert.Equal(1, ld.actRevardType);
		Assert.Equal(0, ld.GetRewardStarsNumInCar(0));
		Assert.Equal(1, ld.GetRewardStarsNumInCar(1));
		// A count of 4 reaches the limit 3 but not 5, so it gives 2 stars.
		Assert.Equal(2, ld.GetRewardStarsNumInCar(4));
		Assert.Equal(3, ld.GetRewardStarsNumInCar(5));
	}

	[Fact]
	public void SetStarNumNeverLowersAScoreNorPassesThree()
	{
		LevelDescriptor ld = new LevelDescriptor();
		ld.SetStarNum(2);
		ld.SetStarNum(1);
		Assert.Equal(2, ld.GetStarNum());
		ld.SetStarNum(4);
		// A value of 4 is above three and is ignored, not clamped, so the stored 2 stays.
		Assert.Equal(2, ld.GetStarNum());
		ld.SetStarNum(3);
		Assert.Equal(3, ld.GetStarNum());
	}

	[Fact]
	public void AddScenarioSumsTurnsIntoBothTotals()
	{
		LevelDescriptor ld = new LevelDescriptor();
		ld.AddScenario("Loc_Barn", "Loc_Field", "Ut01", "none", 2, 0, "barn", "field", "no");
		ld.AddScenario("Loc_Field", "Loc_Silo", "Ut02", "RoundStrawBale", 3, 4, "field", "silo", "bale");
		Assert.Equal(2, ld.Scenarios.Count);
		// Both totals add up the turn counts, 2 + 3 = 5, while the cargo number 4 is kept only on
		// its own scenario.
		Assert.Equal(5, ld.MaxTurn);
		Assert.Equal(5, ld.MaxCargoInLevel);
		Assert.Equal(4, ld.Scenarios[1].iMaxCargoNum);
		Assert.Equal("Ut02", ld.Scenarios[1].sPotkocsi);
	}
}
