using UnityEngine;

public class WeaponBase : MonoBehaviour {
	
	/// <summary>
	/// Hidden from the Inspector; Owner and Target are assigned from code.
	/// </summary>
	[HideInInspector]
	public GameObject Owner;
	[HideInInspector]
	public GameObject Target;
	public bool RigidbodyProjectile; //использование физики 
	public Vector3 TorqueSpeedAxis; //скорость вращения объекта
	public GameObject TorqueObject; //этот объект запустит вращение
	
	public string [] TargetTag = new string[]{"Enemy"};
}
