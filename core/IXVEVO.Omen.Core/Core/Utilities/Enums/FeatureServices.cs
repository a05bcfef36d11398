/*
 * Names the hub's feature services.
 */
namespace IXVEVO.Omen.Core.Utilities.Enums
{
    /// <summary>
    /// The hub's feature services that the menu can show.
    /// </summary>
    public enum FeatureServices
    {
        /// <summary>
        /// No values are given, so members number from 0 in order (Dummy 0, DummyControl1 1,
        /// GameLauncher 2). Inserting or reordering members changes every later number.
        /// </summary>
        Dummy,
        DummyControl1,
        GameLauncher,
        Gallery,
        ImageGallery,
        LightSync,
        SystemOptimizer,
        WeGame,
        Deals,
        GameStore,
        VirtualCamera,
        MarketPlace,
        MyStuff,
        OmenBroadcast,
        TrinityGameEffects,
        DealsService,
        GameStoreService,
        MarketPlaceService,
        WeGameService,
        AwarenessFeatureService,
        BoosterFeatureService,
        BroadcastFeatureService,
        LightingFeatureService,
        MyPageFeatureService
    }
}
