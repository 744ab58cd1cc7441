/*
 * Flips the animator's "Walk -> Run" bool on each Smena call, but only while FonarikVRuk.Activno
 * is false.
 */
using UnityEngine;

public class SmenaWalkNaRun : MonoBehaviour {
	public Animator _animator;
	public FonarikVRuke FonarikVRuk;
	
	public void Smena () {
		if (FonarikVRuk.Activno == false) {
			if (_animator.GetBool("Walk -> Run") == false)
			{
				_animator.SetBool("Walk -> Run", true);
			}
			else
			{
				_animator.SetBool("Walk -> Run", false);
			}
		}
	}
}
