/*
 * Declares Unity's lifecycle, application, collision and trigger messages as empty protected
 * virtual methods, so subclasses override them and call base instead of declaring them afresh.
 * SingletonMono and GameApp build their Awake, Start, Update and application handlers on these
 * methods.
 */
using UnityEngine;

/// <summary>
/// MonoBehaviour的基类，在此添加所有MonoBehaviour生命周期方法
/// </summary>
public abstract class MonoBase : MonoBehaviour
{
	protected virtual void Awake()
	{
	}

	protected virtual void Start()
	{
	}

	protected virtual void Update()
	{
	}

	protected virtual void FixedUpdate()
	{
	}

	protected virtual void LateUpdate()
	{
	}

    protected virtual void OnEnable()
    { 
    }

	protected virtual void OnDisable()
	{
	}

	protected virtual void OnApplicationPause(bool pauseStatus)
	{
	}

	protected virtual void OnApplicationFocus(bool hasFocus)
	{
	}

	protected virtual void OnApplicationQuit()
	{
	}

	protected virtual void OnDestroy()
	{
	}

	protected virtual void OnCollisionStay(Collision collision)
	{
	}

	protected virtual void OnCollisionEnter(Collision collision)
	{
	}

	protected virtual void OnCollisionExit(Collision collision)
	{
	}

	protected virtual void OnTriggerStay(Collider other)
	{
	}

	protected virtual void OnTriggerEnter(Collider other)
	{
	}
}
