/// <summary>
/// Numbered from 0 upward in this order. The map's list uses Type6 for customers served and Type7
/// for days played.
/// </summary>
public enum AchievementType
{
    Type1,
    Type2,
    Type3,
    Type4,
    Type5,
    Type6,
    Type7,
    Type8,
    Type9,
    Type10,
    Type11,
    Type12,
    Type13,
    Type14
}
