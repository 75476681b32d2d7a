using UnityEngine;
using UnityEngine.Audio;

public class SpectrumController : MonoBehaviour
{
    //Basic Audio Spectrum Sample Size
    private const int SAMPLE_SIZE = 8192;

    //Variables
    private float[] spectrum = null;
    private float scale = 0;
    private Transform[] objectList = null;
    private float[] objectScale = null;

    //Public Settings
    public int numObjects; //num objs to spawn
    public float scaleFactor; //general scale factor
    public float smoothRate; //smooth rate factor
    public float freqLimPercent; //limit what percent of the overall audio that you want
    public float rDiv;
    public float gDiv;
    public float bDiv;
    public Material mat = null; //the material used for the cubes

    // Start is called before the first frame update
    void Start()
    {
        //Hide the cursor
        Cursor.visible = false;

        spectrum = new float[SAMPLE_SIZE]; //init spectrum array

        //Spawn Objects if we set numObjects
        SpawnObjects();
    }

    // Update is called once per frame
    void Update()
    {
        //Analyze the audio source spectrum
        AudioListener.GetSpectrumData(spectrum, 0, FFTWindow.BlackmanHarris);

        int i = 0;
        int j = 0;

        //the group of spectrum we're averaging... dividing the freqWindow by the number of objects we're spawning
        int freqWindow = (int)(SAMPLE_SIZE * freqLimPercent / numObjects);

        for (; i < numObjects; i++)
        {
            int avgCount = 0;
            float sampAvg = 0;

            // Each cube sums the next freqWindow bins, so j keeps running across cubes and reaches
            // numObjects * freqWindow, which stays within 8192 only while freqLimPercent is at
            // most 1.
            for (; avgCount < freqWindow; avgCount++)
            {
                sampAvg += spectrum[j];
                j += 1;
            }

            // The log of a quiet band's average is negative (or negative infinity when silent), so
            // the scale is held at zero.
            scale = ((sampAvg / freqWindow) * scaleFactor);
            scale = Mathf.Max(Mathf.Log(scale) * 4, 0);

            //Smooth out
            objectScale[i] -= smoothRate * Time.deltaTime;

            // The scale jumps up straight away but can only fall by smoothRate per second, which
            // gives the slow ease back.
            if (objectScale[i] < scale)
                objectScale[i] = scale;

            //Mover * (up + forward) so that the cubes expand in 2 directions at once... kinda of a weird but cool look.
            objectList[i].localScale = Vector3.one + (Vector3.up + Vector3.forward) * objectScale[i];

            // This overwrites the gDiv setting every frame, so green's divisor sweeps between 1
            // and 4 over a 6 second cycle.
            gDiv = Mathf.PingPong(Time.time, 3) + 1f;

            //Dynamically change the cube's color
            Color col = new Color(scale / rDiv, scale / gDiv, scale / bDiv);
            // Reading .material gives each cube its own material instance, so the colours stay
            // separate.
            objectList[i].gameObject.GetComponent<Renderer>().material.SetColor("_Color", col);
        }
    }

    void SpawnObjects()
    {
        //Set the size of the variables
        objectScale = new float[numObjects];
        objectList = new Transform[numObjects];

        for (int i = 0; i < numObjects; i++)
        {
            GameObject cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
            cube.transform.localScale = new Vector3(1, 0, 1);
            cube.GetComponent<Renderer>().material = mat;
            cube.transform.SetParent(this.transform); //Set as a child of the parent object that has the Spectrum Controller

            objectList[i] = cube.transform;
            // The cubes sit one unit apart along x in order of rising frequency.
            objectList[i].position = Vector3.right * i;
        }
    }
}
