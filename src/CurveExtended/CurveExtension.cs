/*
 * Extension helpers for AnimationCurve keyframes. They read and write Keyframe's non-public
 * m_TangentMode field by reflection, which packs a broken flag and a tangent mode for each side
 * into one int. KeyframeUtil builds keys with chosen modes and decodes them. CurveExtension then
 * walks a curve: a Linear side gets the slope toward the neighbouring key, and a key with either
 * side Smooth gets SmoothTangents. Changed keys are written back with MoveKey, because Keyframe is
 * a struct and the curve indexer returns a copy.
 */
using UnityEngine;

namespace CurveExtended
{
	public static class CurveExtension 
	{
		public static void UpdateAllLinearTangents( this AnimationCurve curve)
		{	
			for (int i=0;i < curve.keys.Length;i++)
			{	
				UpdateTangentsFromMode (curve,i);
			}
		}
		
		public static void UpdateTangentsFromMode(AnimationCurve curve, int index)
		{
			// Out-of-range indices are ignored instead of throwing.
			if (index < 0 || index >= curve.length)
				return;
			Keyframe key = curve[index];
			// The first key has no left neighbour, so its in tangent is left unchanged; likewise
			// the last key's out tangent below.
			if (KeyframeUtil.GetKeyTangentMode(key, 0) == TangentMode.Linear && index >= 1 )
			{	
				key.inTangent = CalculateLinearTangent (curve, index, index - 1);
				curve.MoveKey(index,key);
			}
			if ( KeyframeUtil.GetKeyTangentMode(key,1) == TangentMode.Linear && index + 1 < curve.length )
			{	
				key.outTangent = CalculateLinearTangent (curve, index, index + 1);
				curve.MoveKey(index,key);
			}
			if (KeyframeUtil.GetKeyTangentMode(key, 0) == TangentMode.Smooth || KeyframeUtil.GetKeyTangentMode(key, 1) == TangentMode.Smooth)
				curve.SmoothTangents(index, 0);			
		}

		/// <summary>
		/// Slope of the straight line between the two keys. For example, keys at (0,0) and (2,4)
		/// give (0-4)/(0-2) = 2, whichever of them is index.
		/// </summary>
		public static float CalculateLinearTangent(AnimationCurve curve, int index, int toIndex)
		{
			return (curve[index].value - curve[toIndex].value) / (curve[index].time - curve[toIndex].time);
		}
	}

	public class KeyframeUtil
	{
		
		
		public static Keyframe GetNew(float time, float value,TangentMode leftAndRight)
		{
			return	GetNew(time, value, leftAndRight,leftAndRight);	
		}
		
		public static Keyframe GetNew(float time, float value, TangentMode left, TangentMode right)
		{	
			
			// The key is boxed once and every reflection write goes to that box. Passing the
			// Keyframe value directly would box a new copy on each call, and the writes would be
			// lost.
			object keyframe = new Keyframe(time, value);
			SetKeyBroken(keyframe, true);
			SetKeyTangentMode(keyframe, 0, left);
			SetKeyTangentMode(keyframe, 1, right);
			
			
			Keyframe key = (Keyframe)keyframe;
			
			// An infinite tangent makes the curve hold its value until the next key.
			if (left == TangentMode.Stepped) key.inTangent = float.PositiveInfinity;
			if (right == TangentMode.Stepped) key.outTangent = float.PositiveInfinity;
			
			return key;
		}	
		
		public static void SetKeyTangentMode(object keyframe, int leftRight, TangentMode mode)
		{	
			System.Type type = typeof (UnityEngine.Keyframe);
			System.Reflection.FieldInfo tangentModeField = type.GetField ("m_TangentMode", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
			var currentTangentModes = (int)tangentModeField.GetValue (keyframe);
			
			
			if (leftRight == 0)
			{	
				// Bit 0 is the broken flag, bits 1-2 hold the left mode and bits 3-4 the right.
				// The two bits are cleared before the new mode is ORed in; for example, a mode of
				// value 2 on the right side becomes 2<<3 = 16.
				currentTangentModes &= ~(3 << 1);
				currentTangentModes |= (int)mode << 1;
				
				
			}
			else
			{	
				currentTangentModes &= ~(3 << 3);
				currentTangentModes |= (int)mode << 3;
				
			}
			tangentModeField.SetValue (keyframe, currentTangentModes);
			// Decodes the packed value again and logs if it differs from the requested mode, which
			// happens when the mode's value does not fit in two bits.
			if(GetKeyTangentMode(currentTangentModes,leftRight) != mode) Debug.Log("bug");
		}
		
		/// <summary>
		/// Decodes an already-read packed int using the same bit layout as SetKeyTangentMode.
		/// </summary>
		public static TangentMode GetKeyTangentMode(int tangentMode,int leftRight)
		{
			if(leftRight ==0)
				return (TangentMode)((tangentMode & (3 << 1)) >> 1);
			else
				return (TangentMode)((tangentMode & (3 << 3)) >> 3);
		}
		
		public static TangentMode GetKeyTangentMode(Keyframe keyframe, int leftRight)
		{	
			System.Type type = typeof (UnityEngine.Keyframe);
			System.Reflection.FieldInfo tangentModeField = type.GetField ("m_TangentMode", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
			var tangentMode = (int)tangentModeField.GetValue (keyframe);
			
			if (leftRight == 0)
			{
				return (TangentMode)((tangentMode & (3 << 1)) >> 1);
			}
			else
			{
				return (TangentMode)((tangentMode & (3 << 3)) >> 3);
			}
		}
		
		
		/// <summary>
		/// Takes object so that a caller passing a boxed Keyframe sees the change in that box.
		/// </summary>
		public static void SetKeyBroken(object keyframe,bool broken)	
		{	
			System.Type type = typeof (UnityEngine.Keyframe);
			System.Reflection.FieldInfo tangentModeField = type.GetField ("m_TangentMode", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
			var tangentMode = (int)tangentModeField.GetValue (keyframe);	
			if(broken) tangentMode |= 1 << 0;
			else tangentMode &= ~(1 << 0);
			tangentModeField.SetValue (keyframe, tangentMode);	
		}
		
		
		
		public static bool isKeyBroken(object keyframe)	
		{	
			System.Type type = typeof (UnityEngine.Keyframe);
			System.Reflection.FieldInfo tangentModeField = type.GetField ("m_TangentMode", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
			var tangentMode = (int)tangentModeField.GetValue (keyframe);								
			return !((tangentMode & (1 << 0)) == 0);
		}
	}
}
