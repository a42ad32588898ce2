/*
 * Turns a collision with any object whose name contains "Vehicle" into a crash: it swaps the
 * vehicle for a destruction prefab and fails the level.
 */
using UnityEngine;

public class OnHammerHit : MonoBehaviour
{
    bool isDestroyed;
    private void OnCollisionEnter(Collision col)
    {
        Debug.Log("Detected Somethings" + col.transform.name);

        if (col.transform.name.Contains("Vehicle") && !isDestroyed)
        {
            // Set first so that later contacts are ignored.
            isDestroyed = true;
            GameObject dest = Instantiate(GameManager.instance._vehicleDestructors[GameData.GetVehicleNo()]);
            vehicleController vehicle = FindObjectOfType<vehicleController>();
            dest.transform.position = vehicle.transform.position;
            Destroy(vehicle.gameObject);
            GameManager.instance.LevelFailedByCrash();
        }
    }
}
