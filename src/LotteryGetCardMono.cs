/// <summary>
/// Runs per-frame callbacks for a lottery card screen. Each Update first invokes the multicast
/// update delegate, then four single-slot marker callbacks in a fixed order (normal left, normal
/// right, super left, super right), and last the base Update. Callers add and remove update
/// handlers with SetDelegate and DelDelegate, while each SetIsShowm setter replaces its own slot.
/// </summary>
public class LotteryGetCardMono : IMonoBase
{
    public VoidDelegate mUpdateDelegate;

    private VoidDelegate mSetIsShowmNormalLeftBtnRed;
    private VoidDelegate mSetIsShowmNormalRightBtnRed;
    private VoidDelegate mSetIsShowmSuperLeftBtnRed;
    private VoidDelegate mSetIsShowmSuperRightBtnRed;


    /// <summary>
    /// Assigning replaces any earlier callback in this slot, and passing null stops Update from
    /// calling it.
    /// </summary>
    public void SetIsShowmNormalLeftBtnRed(VoidDelegate callback)
    {
        this.mSetIsShowmNormalLeftBtnRed = callback;
    }


    public void SetIsShowmNormalRightBtnRed(VoidDelegate callback)
    {
        this.mSetIsShowmNormalRightBtnRed = callback;
    }

    public void SetIsShowmSuperLeftBtnRed(VoidDelegate callback)
    {
        this.mSetIsShowmSuperLeftBtnRed = callback;
    }

    public void SetIsShowmSuperRightBtnRed(VoidDelegate callback)
    {
        this.mSetIsShowmSuperRightBtnRed = callback;
    }

    public void SetDelegate(VoidDelegate callback)
    {
        // Handlers combine with +=, so a handler added twice runs twice per frame until it is
        // removed twice.
        this.mUpdateDelegate += callback;
    }

    public void DelDelegate(VoidDelegate callback)
    {
        this.mUpdateDelegate -= callback;
    }

    public override void Update()
    {

        if (this.mUpdateDelegate != null)
        {
            this.mUpdateDelegate();
        }

        if (this.mSetIsShowmNormalLeftBtnRed != null)
        {
            this.mSetIsShowmNormalLeftBtnRed();
        }

        if (this.mSetIsShowmNormalRightBtnRed != null)
        {
            this.mSetIsShowmNormalRightBtnRed();
        }

        if (this.mSetIsShowmSuperLeftBtnRed != null)
        {
            this.mSetIsShowmSuperLeftBtnRed();
        }
        if (this.mSetIsShowmSuperRightBtnRed != null)
        {
            this.mSetIsShowmSuperRightBtnRed();
        }

        base.Update();
    }


}
