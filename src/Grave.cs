/*
 * Subtype of CRInfoObject whose empty constructor adds nothing to the base.
 */
using UnityEngine;

public class Grave : CRInfoObject {
	public Grave () {

	}
}
