/*
 * Reports placement state for a deployable being positioned. It reads from either a
 * DeployableObject_Object or a Deployable_BuildingComponent on the same object, and the object
 * component is always checked first.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Photon;

public class DeployableObjectController : UnityEngine.MonoBehaviour {

    
    /// <summary>
    /// Only the first component found decides, and its isPlacable flag is returned; an object with
    /// neither component can't be deployed.
    /// </summary>
    public bool TryDeploy()
    {

        if (GetComponent<DeployableObject_Object>() != null)
        {

            if (!GetComponent<DeployableObject_Object>().isPlacable)
            {
                return false;
            }
            return true;
        }
        else if(GetComponent<Deployable_BuildingComponent>() != null)
        {

            if (!GetComponent<Deployable_BuildingComponent>().isPlacable)
            {
                return false;
            }
            return true;


        }

        return false;

    }


    public Vector3 GetLastSnappedPos()
    {
        if (GetComponent<DeployableObject_Object>() != null)
        {
            return GetComponent<DeployableObject_Object>().lastSnappedPosition;
        }
        else if (GetComponent<Deployable_BuildingComponent>() != null)
        {
            return GetComponent<Deployable_BuildingComponent>().lastSnappedPosition;
        }
        // Neither component is present, so the origin is returned; this looks the same as a real
        // snap at the origin.
        return Vector3.zero;
    }
    public Quaternion GetLastSnappedRotation()
    {
        if (GetComponent<DeployableObject_Object>() != null)
        {
            return GetComponent<DeployableObject_Object>().lastSnappedRotation;
        }
        else if (GetComponent<Deployable_BuildingComponent>() != null)
        {
            return GetComponent<Deployable_BuildingComponent>().lastSnappedRotation;
        }
        // Identity rotation is the fallback when neither component exists.
        return Quaternion.identity;
    }
}
