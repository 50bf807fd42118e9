/*
 * Per-frame hook registered while the level selection UI is open, forwarding each Update to
 * CarbonController.OnUpdate.
 */
using UnityEngine;

namespace SDK.Lib
{

    public class CarBonMono : IMonoBase
    {
        public CarBonMono()
        {
        }

        public override void Update()
        {
            base.Update();

            CarbonController.getInstance().OnUpdate();

        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
