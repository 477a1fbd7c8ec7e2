/*
 * Serializable bundle pairing a scene object with transform, direction and multiplier settings.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ObjectCustom
{
	public GameObject MainObject;
	public TransformProperty transformPropery;
	public Direction direction;
	[Range(-10.0f,10.0f)]public float Multiply;

}
