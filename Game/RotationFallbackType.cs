/*
 * Declares a three-option enum; with no explicit values, its members are 0, 1 and 2.
 */
using UnityEngine;

public enum RotationFallbackType {
	RotationQuaternion,
	OrientationAndAcceleration,
	MagneticField
}
