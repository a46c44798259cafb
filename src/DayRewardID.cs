
/// <summary>
/// The day of the daily login reward calendar, 1 to 28.
/// </summary>
public enum DayRewardID
{
	None = 0,
	Day1, Day2, Day3, Day4, Day5, Day6, Day7,
	Day8, Day9, Day10, Day11, Day12, Day13, Day14,
	Day15, Day16, Day17, Day18, Day19, Day20, Day21,
	Day22, Day23, Day24, Day25, Day26, Day27, Day28,
}
