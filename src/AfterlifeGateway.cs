/*
 * Counts collected crystals and, once the count reaches maxCrystals, fires Trigger, which plays a
 * sound, switches music, opens every listed door, grants the portal access and shows the waiting
 * room.
 */
using UnityEngine;

public class AfterlifeGateway : TriggerableObject {
    public AfterlifeGatewayDoor[] doors;
    public AfterlifePortal portal;
    public MusicManager musicManager;
    public GameObject waitingRoom;

    public int maxCrystals;
    int crystals;

    void Awake() {
        audioSource = GetComponent<AudioSource>();
    }

    public override void Trigger() {
        if(audioSource != null) {
            audioSource.Play();
        }
        musicManager.PlayByIndex(99);
        for(int i = 0; i < doors.Length; i++) {
            doors[i].Open();
        }
        portal.GrantAccess();
        waitingRoom.SetActive(true);
    }

    /// <summary>
    /// With maxCrystals set to 3, the third call is the one that triggers.
    /// </summary>
    public void AddCrystal() {
        crystals++;
        if(crystals >= maxCrystals) {
            Trigger();
        }
    }
}
