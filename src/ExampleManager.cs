/*
 * Gives lazy access to one shared ExampleManager, found in the scene or created on demand.
 */
using UnityEngine;

public class ExampleManager : MonoBehaviour {

	static ExampleManager _sharedManager;

	public static ExampleManager sharedManager {
		get {
			return MonoBehaviourUtility.GetManager<ExampleManager>(ref _sharedManager);
		}
	}
}
