/*
 * Each frame, this mirrors the car and level choices held in the static fields
 * CarSelecter.carSelected and LevelSelector.levelSelected onto the scene. It activates the chosen
 * car with its camera, and the chosen level with its fuel and finish objects, while deactivating
 * the others. The car and level switches run independently. A car value outside 1–3 or a level
 * value outside 1–2 leaves the current active states unchanged.
 */
using UnityEngine;

public class DataImplementer : MonoBehaviour
{
    public int carSelected;
    public int levelSelected;
    public GameObject Car, CameraCar, Lemborghni, CameraLemborghni, Car2, CameraCar2;
    public GameObject Level1, fuel1, finish1, Level2, fuel2, finish2;

    void Update()
    {
        // These are read every frame, so a change to either static choice takes effect on the next
        // Update.
        carSelected = CarSelecter.carSelected;
        levelSelected = LevelSelector.levelSelected;

        if (carSelected == 1)
        {
            Lemborghni.SetActive(false);
            CameraLemborghni.SetActive(false);

            Car.SetActive(true);
            CameraCar.SetActive(true);

            Car2.SetActive(false);
            CameraCar2.SetActive(false);
        }
        else if (carSelected == 2)
        {
            Lemborghni.SetActive(true);
            Car.SetActive(false);

            CameraLemborghni.SetActive(true);
            CameraCar.SetActive(false);

            Car2.SetActive(false);
            CameraCar2.SetActive(false);
        }
        else if (carSelected == 3)
        {
            Lemborghni.SetActive(false);
            Car.SetActive(false);

            CameraLemborghni.SetActive(false);
            CameraCar.SetActive(false);

            Car2.SetActive(true);
            CameraCar2.SetActive(true);
        }

        if (levelSelected == 1)
        {
            Level1.SetActive(true); 
            fuel1.SetActive(true);
            finish1.SetActive(true);

            Level2.SetActive(false);
            fuel2.SetActive(false);
            finish2.SetActive(false);
        }
        else if (levelSelected == 2)
        {
            Level1.SetActive(false);
            fuel1.SetActive(false);
            finish1.SetActive(false);

            Level2.SetActive(true);
            fuel2.SetActive(true);
            finish2.SetActive(true);
        }
    }
}
