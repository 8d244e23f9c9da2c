using UnityEngine;

public class EquipItemCell : MonoBehaviour
{
	public EquipItemCell()
	{
	}
}
