/*
 * Tags a pooled object with the name of the pool it belongs to.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class PoolItem : MonoBehaviour
{
	public string key;
}
