/// <summary>
/// What the storage manager loads, creates or updates in the user's records; each maps to the
/// NetworkCall it makes and the keys it writes.
/// </summary>
public enum LoadUpdateNetworkCall
{
    LoadInventory,
    LoadUserData,
    LoadUserEventsData,
    LoadUserEventsDataOnly,
    CreateUserData,
    CreateInventoryAndUserProfile,
    UpdateInventory,
    UpdateUserProfile,
    UpdateInventoryAndUserProfile,
    UpdateUserMail,
    UpdateUserMailInventoryProfile,
    UpdateUserSales,
    UpdateUserDailyObjectives,
    UpdateUserProfileForRC,
    UpdateUserAchivementRC,
    UpdateUserLocalStoageRC,
    UpdateUserWorldTourDataRC,
    UpdateUserWorldCUPDataRC,
    UpdateUserRemoveAd,
    UpdateUserOnlyBattingMode,
    UpdateUserPlayerCountryLevel,
    UpdateUserOnlyBattingLevel,
    UpdateUserQuickMatch_Over_2,
    UpdateUserQuickMatch_Over_5,
    UpdateUserQuickMatch_Over_20,
    UpdateUserMultiplayerMatchCount,
    UpdateMultiplayerRewardLeague,
}
