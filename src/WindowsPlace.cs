/// <summary>
/// Eight places numbered 0 to 7; UI_Null is 0, so it is the default for any unset field of this
/// type.
/// </summary>
public enum WindowsPlace
{
     UI_Null = 0
    , UI_MainCity = 1
    , UI_Carbon = 2
    , UI_SettleFight_Win = 3
    , UI_OnlineAward = 4
    , UI_SettleFight_Lose = 5
    , UI_Shopping = 6
    , UI_TeamFomation = 7
}
