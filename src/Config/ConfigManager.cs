/// <summary>
/// One shared instance, created by a static initializer, holds one object per config table. Tables
/// built on BaseConfigClass read their JSON only at the first query and then keep their rows
/// cached, so creating them here reads nothing. GameConfigClass also loads the gameconfig table
/// during its first load. GetMissionTable can return SMissionConfigClass through a
/// MissionConfigClass result because that class derives from it, and any nonzero type, such as 1,
/// selects it.
/// </summary>
public class ConfigManager
{
    public static readonly ConfigManager Instance = new ConfigManager();

    public HeroConfigClass HeroConfigClass = new HeroConfigClass();
    public NpcConfigClass NpcConfigClass = new NpcConfigClass();
    public MissionConfigClass MissionConfigClass = new MissionConfigClass();
    public SMissionConfigClass SMissionConfigClass = new SMissionConfigClass();
    public MissionLabelConfigClass MissionLabelConfigClass = new MissionLabelConfigClass();
    public SkillConfigClass SkillConfigClass = new SkillConfigClass();
    public OccConfigClass OccConfigClass = new OccConfigClass();
    public ItemsConfigClass ItemsConfigClass = new ItemsConfigClass();
    public SignConfigClass SignConfigClass = new SignConfigClass();
    public ShopConfigClass ShopConfigClass = new ShopConfigClass();
    public MoneyConfigClass MoneyConfigClass = new MoneyConfigClass();
    public TaskConfigClass TaskConfigClass = new TaskConfigClass();
    public VipConfigClass VipConfigClass = new VipConfigClass();
    public ChargeShopConfigClass ChargeShopConfigClass = new ChargeShopConfigClass();
    public ChargeConfigClass ChargeConfigClass = new ChargeConfigClass();
    public CostConfigClass CostConfigClass = new CostConfigClass();
    public GameConfigClass GameConfigClass = new GameConfigClass();
    public ComposeConfigClass ComposeConfigClass = new ComposeConfigClass();
    public RecipeidConfigClass RecipeidConfigClass = new RecipeidConfigClass();
    public LotteryConfigClass LotteryConfigClass = new LotteryConfigClass();
    public TeamGiftConfigClass TeamGiftConfigClass = new TeamGiftConfigClass();
    public BabyShopConfigClass BabyShopConfigClass = new BabyShopConfigClass();
    public IntegralShopClass IntegralShopClass = new IntegralShopClass();

    // The stage map's tables: 0 the normal chapters, otherwise the elite ones.
    public MissionConfigClass GetMissionTable(int type)
    {
        return type == 0 ? MissionConfigClass : SMissionConfigClass;
    }
}
