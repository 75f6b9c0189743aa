/*
 * Race position tracker. Start puts the player's car and a set number of opponents in AIcars,
 * hides the unused AI cars and sets up the per-car arrays. Each frame, Update follows every car
 * through the ordered checkpoints in cams and turns its lap, checkpoint and distance into one
 * progress value. It ranks the cars by that value and, for the player, updates the rank and lap
 * labels, the wrong-way warning and the race end. When the race ends, time slows to a stop and a
 * finish panel is loaded from Resources.
 */
using UnityEngine;
using UnityEngine.UI;

public class calculatePosition : MonoBehaviour {
    /// <summary>
    /// After each pass, position[j] holds the index of the car in place j, where place 0 is the
    /// leader.
    /// </summary>
    int[] position;
    public GameObject[] totalAICars;
    public GameObject[] cams;
    /// <summary>
    /// Index 0 is the player's car and indices 1 onward are opponents; every per-car array uses
    /// this indexing.
    /// </summary>
    public GameObject[] AIcars;
    public GameObject[] playerCars;
    float[] camsDistance;
    /// <summary>
    /// For each car, the index in cams of the checkpoint it last reached.
    /// </summary>
    int[] AICarsAssignedCameras;
    int[] CarsLaps;
    float[] CarsDistance;
    float CarsMinimumDistance;
    /// <summary>
    /// The progress one lap is worth. It is larger than any progress within a lap, so a car with
    /// more laps always ranks higher.
    /// </summary>
    float totalLapDistance;
    public Text positionLabel;
    public Text lapsLabel;
    public Text wrongWay;
    public Text gameOverHealthLabel;
    float[] distanceFromCamera1Old;
    float[] distanceFromCamera2Old;
    float[] distanceFromCamera1new;
    float[] distanceFromCamera2new;
    float lapDistance = 1000.0f;
    bool decreaseTimeScale = false;
    int Damage = 0;
    string GameOverReason;
    int totalLaps;
    bool gameOver = false, gamestart = false;
    /// <summary>
    /// Real-time stamp used for the one-second wrong-way delay and the ten-second arming. It is
    /// reset whenever the player moves forward.
    /// </summary>
    float timeTillGameStart;
    public GameObject startGameButton;
    bool wrongWayActivate = false;
    public GameObject resetCar;
    GameObject raceOverPanel;
    public GameObject[] counterSprites;
    GameObject gameOverUI;
    bool ButtonTriggered = false;
    public GameObject wrongWayImg;

    void GameOver(string reason) {
        // Setting gameOver stops the tracking loop, so the race ends only once. The slow-down and
        // the panel follow in later frames.
        gameOver = true;
        GameOverReason = reason;
        decreaseTimeScale = true;
    }

    void Start() {
        Time.timeScale = 1;
        totalLaps = Const.NoOfLaps;  //set number of laps
        gameOver = false;
        decreaseTimeScale = false;
        Damage = 0;
        lapDistance = 1000;
        int i;
        positionLabel.text = "NA";
        AIcars = new GameObject[Const.NoOfOpponents + 1];
        AIcars[0] = playerCars[PlayerPrefs.GetInt("presentCar")];
        Const.positionCar = AIcars[0].transform.position;
        for (i = 0; i < Const.NoOfOpponents; i++) {
            // Opponents come from the end of totalAICars. With 5 AI cars and 2 opponents, slots 1
            // and 2 get entries 4 and 3, and the loop below turns off entries 0 to 2.
            AIcars[i + 1] = totalAICars[(totalAICars.Length - (i + 1))];
        }
        for (i = 0; i < (totalAICars.Length - (AIcars.Length - 1)); i++) {
            totalAICars[i].SetActive(false);
        }

        position = new int[AIcars.Length];
        AICarsAssignedCameras = new int[AIcars.Length];
        CarsLaps = new int[AIcars.Length];
        camsDistance = new float[cams.Length];
       

        camsDistance[0] = 0.0f;
        CarsDistance = new float[AIcars.Length];
        distanceFromCamera1Old = new float[AICarsAssignedCameras.Length];
        distanceFromCamera2Old = new float[AICarsAssignedCameras.Length];
        distanceFromCamera1new = new float[AICarsAssignedCameras.Length];
        distanceFromCamera2new = new float[AICarsAssignedCameras.Length];
        for (i = 0; i < AICarsAssignedCameras.Length; i++) {
            AICarsAssignedCameras[i] = 0;
            CarsLaps[i] = 0;
            distanceFromCamera1Old[i] = Vector3.Distance(cams[AICarsAssignedCameras[i]].transform.position, AIcars[i].transform.position);
            distanceFromCamera2Old[i] = Vector3.Distance(cams[AICarsAssignedCameras[i]].transform.position, AIcars[i].transform.position);
            distanceFromCamera1new[i] = Vector3.Distance(cams[AICarsAssignedCameras[i]].transform.position, AIcars[i].transform.position);
            distanceFromCamera2new[i] = Vector3.Distance(cams[AICarsAssignedCameras[i]].transform.position, AIcars[i].transform.position);
        }

        float carsDistance = 1000000.0f;
        // Example with 4 checkpoints: camsDistance becomes 0, 1000, 1000, 1000 and
        // totalLapDistance becomes 1003000.
        for (i = 0; i < cams.Length-1; i++) {
            carsDistance += lapDistance;
            camsDistance[(i + 1)] = lapDistance;
        }
        totalLapDistance = carsDistance;
        
        gamestart = true;
        timeTillGameStart = Time.realtimeSinceStartup;
        ButtonTriggered = false;
        CarsMinimumDistance = -5.0f;
        for (i = 0; i < counterSprites.Length; i++) {
            if (i == 0) {
                counterSprites[i].SetActive(true);
            }
            else
                counterSprites[i].SetActive(false);
        }
    }

    void Update() {

        if (gamestart) {
            // Shows the rank from the previous frame, because the ranking below runs after this
            // line.
            positionLabel.text = "" + Const.position;
            if (decreaseTimeScale == true) {
                // Time.deltaTime is itself scaled, so the fall slows as timeScale drops. Below
                // 0.25 it snaps to 0, which ends the fall.
                Time.timeScale -= Time.deltaTime * 0.5f;
                if (Time.timeScale < 0.25f)
                    Time.timeScale = 0f;
                if (Time.timeScale == 0f) {
                    // Clearing decreaseTimeScale after spawning makes each panel appear once.
                    // "RaceOver" also stores the remaining health as 100 minus Damage.
                    if (GameOverReason == "CarDamage") {
                        gameOverUI = (GameObject)Instantiate(Resources.Load("FinishPanel"));
                        gameOverUI.transform.parent = GameObject.FindGameObjectWithTag("menuUI").transform;
                        gameOverUI.transform.localScale = new Vector3(0.6024096f, 1f, 1f);
                        decreaseTimeScale = false;
                    }
                    else if (GameOverReason == "RaceOver") {
                        PlayerPrefs.SetInt("PlayerHealth", 100 - Damage);
                        raceOverPanel = (GameObject)Instantiate(Resources.Load("GameFinishPanel"));
                        raceOverPanel.transform.parent = GameObject.FindGameObjectWithTag("menuUI").transform;
                        raceOverPanel.transform.localScale = new Vector3(0.6024096f, 1f, 1f);
                        decreaseTimeScale = false;
                    }
                }
            }
            if (!gameOver) {
                for (int i = 0; i < CarsDistance.Length; i++) {
                    // Progress is laps times totalLapDistance, plus 1000 times the checkpoint
                    // index, minus the distance to that checkpoint. With 4 checkpoints, lap 1 at
                    // checkpoint 2 and 30 units away gives 1003000 + 2000 - 30 = 1004970.
                    CarsDistance[i] = (CarsLaps[i]) * totalLapDistance + camsDistance[AICarsAssignedCameras[i]] * AICarsAssignedCameras[i] - Vector3.Distance(cams[AICarsAssignedCameras[i]].transform.position, AIcars[i].transform.position);
                    distanceFromCamera1new[i] = Vector3.Distance(cams[AICarsAssignedCameras[i]].transform.position, AIcars[i].transform.position);
                    if (AICarsAssignedCameras[i] < cams.Length - 1) {
                        distanceFromCamera2new[i] = Vector3.Distance(cams[(AICarsAssignedCameras[i] + 1)].transform.position, AIcars[i].transform.position);
                    }
                    else {
                        distanceFromCamera2new[i] = Vector3.Distance(cams[0].transform.position, AIcars[i].transform.position);
                    }
                    // A checkpoint counts as passed when the car moves away from it and toward the
                    // next one while still within 150 units of it. After the last checkpoint, the
                    // next one is checkpoint 0, so passing the last one wraps to 0 and adds a lap.
                    if (distanceFromCamera1new[i] > distanceFromCamera1Old[i] && distanceFromCamera2new[i] < distanceFromCamera2Old[i] && ((Vector3.Distance(cams[AICarsAssignedCameras[i]].transform.position, AIcars[i].transform.position) < 150f))) {
                        if (AICarsAssignedCameras[i] < cams.Length - 1) {
                            AICarsAssignedCameras[i]++;
                        }
                        else {
                            AICarsAssignedCameras[i] = 0;
                            CarsLaps[i]++;
                        }
                    }
                    distanceFromCamera2Old[i] = distanceFromCamera2new[i];
                    distanceFromCamera1Old[i] = distanceFromCamera1new[i];
                }
                float[] CarsDistance_clone = new float[CarsDistance.Length];
                for (int i = 0; i < CarsDistance_clone.Length; i++) {
                    CarsDistance_clone[i] = CarsDistance[i];
                }
                // Sorts the copy in descending order, so index 0 holds the highest progress.
                for (int i = 0; i < CarsDistance_clone.Length - 1; i++) {
                    for (int j = i + 1; j < CarsDistance_clone.Length; j++) {
                        if (CarsDistance_clone[i] < CarsDistance_clone[j]) {
                            float temp = CarsDistance_clone[i];
                            CarsDistance_clone[i] = CarsDistance_clone[j];
                            CarsDistance_clone[j] = temp;
                        }
                    }
                }
                for (int i = 0; i < CarsDistance_clone.Length; i++) {
                    for (int j = 0; j < CarsDistance_clone.Length; j++) {
                        // Each car's place j is found by matching its progress value in the sorted
                        // copy.
                        if (CarsDistance[i] == CarsDistance_clone[j]) {
                            position[j] = i;
                            if (i == 0) {

                                // Wrong way shows when the player's progress falls more than 1
                                // below the reference, the "BRAKE" preference is not 1 and the
                                // warning is armed. The text appears only after more than a second
                                // has passed since the stamp.
                                if (CarsMinimumDistance - CarsDistance[i] > 1 && PlayerPrefs.GetInt("BRAKE") != 1 && wrongWayActivate) {
                                    if (Time.realtimeSinceStartup - timeTillGameStart > 1f) {
                                        wrongWay.text = "WrongWay";
                                        wrongWayImg.SetActive(true);
                                    }
                                    CarsMinimumDistance = CarsDistance[i];
                                }
                                else if (CarsMinimumDistance - CarsDistance[i] < -1) {
                                    timeTillGameStart = Time.realtimeSinceStartup;
                                    wrongWay.text = "";
                                    wrongWayImg.SetActive(false);
                                    CarsMinimumDistance = CarsDistance[i];
                                }
                                // The race ends when the player's lap count reaches totalLaps.
                                if (CarsLaps[i] >= totalLaps) {
                                    GameOver("RaceOver");
                                }
                                Const.position = j + 1;
                                // The label shows laps against totalLaps - 1, so with 3 laps it
                                // reads "0/2" at the start.
                                lapsLabel.text = "" + CarsLaps[0] + "/" + (totalLaps - 1);
                            }
                        }
                    }
                }
                }
            // The warning is armed once 10 seconds of real time pass since the stamp. Forward
            // progress resets the stamp, so steady driving can keep the warning unarmed.
            if (!wrongWayActivate && Time.realtimeSinceStartup - timeTillGameStart > 10f) {
                wrongWayActivate = true;
            }
            }
    }
    void gameStart() {
        // Only the first call records the start time; only Start clears ButtonTriggered.
        if (!ButtonTriggered) {
            timeTillGameStart = Time.realtimeSinceStartup;
            ButtonTriggered = true;
        }
    }
}
