using System.Collections;
using UnityEngine;

namespace UnitySampleAssets.Utility
{
    [System.Serializable]
    public class LerpControlledBob
    {
        public float BobDuration;                    // The time it takes for the camera to bob
        public float BobAmount;                   
		
		private float offset = 0f;

        // provides the offset that can be used
        public float Offset()
        {
            return offset;
        }


        public IEnumerator DoBobCycle()
        {
			// make the camera move down slightly
            float t = 0f;
            // With BobDuration at zero or below, neither loop runs and the offset stays at zero.
            while (t < BobDuration)
            {
                // Ramps from 0 to BobAmount. For example, BobDuration 0.2 and t 0.1 give half of
                // BobAmount.
                offset = Mathf.Lerp(0f, BobAmount, t/BobDuration);
                t += Time.deltaTime;
                yield return new WaitForFixedUpdate();
            }
			
			// make it move back to neutral
			t = 0f;			
            while (t < BobDuration)
            {
                offset = Mathf.Lerp(BobAmount, 0f, t/BobDuration);
                t += Time.deltaTime;
                yield return new WaitForFixedUpdate();
            }
            // Forces an exact zero, because the last lerp step stops just short of it.
            offset = 0f;
        }
    }
}
