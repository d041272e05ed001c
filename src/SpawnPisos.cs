/*
 * Spawns a piso every tiempoSpawn seconds at a random x within area of the spawner, but only while
 * the level-1 round runs. With sw_tamaño set, each piso has its width halved and, half the time,
 * gets one of eight Elementos placed one unit above it. Each element is limited to its count in
 * cantidad.
 */
using UnityEngine;

public class SpawnPisos : MonoBehaviour {

    public GameObject piso;
    public float area = 3, tiempoSpawn = 2;
    public float tiempo;
    public bool sw_tamaño;
    public GameObject[] Elementos;
    public int[] cantidad;
    public int[] generados;
    // Use this for initialization
    void Start () {
        // Counts start at zero in each scene, and Elementos and cantidad need at least 8 entries
        // because indexes 0 to 7 are used.
        generados = new int[8];
        tiempo = 0;

    }
	
	// Update is called once per frame
	void Update () {


        if (PlayerPrefs.GetInt("preescena") == 1 && PlayerPrefs.GetInt("pauselvl1") != 1)
        {
            tiempo += Time.deltaTime;
            if (tiempo > tiempoSpawn)
            {
                GameObject tempPiso = Instantiate(piso, posicionaleatoria(), Quaternion.identity);
                tiempo = 0;
                //Reducir tamaño
                if (sw_tamaño == true)
                {
                    Vector3 scaler = tempPiso.transform.localScale;
                    scaler.x = scaler.x / 2;
                    tempPiso.transform.localScale = scaler;
                    // Random.Range(1, 3) returns 1 or 2, so this is a 50% chance. haydiponibles
                    // first checks that some index still has room, which lets the retry loop end.
                    if (haydiponibles() == true && Random.Range(1, 3) == 2)
                    {
                        Vector3 posElemento = tempPiso.transform.position;
                        posElemento.y++;

                        int ajElemento=0;
                        do
                        {
                            ajElemento = Random.Range(0, 8);
                        } while (puedecrearseRandom(ajElemento) != true) ;

                        Instantiate(Elementos[ajElemento], posElemento, Quaternion.identity);
                        generados[ajElemento]++;
                    }
                }
            }
        }

    }

    bool haydiponibles() {
        bool dis = false;
        for(int i = 0; i < generados.Length; i++)
        {
            if(generados[i] < cantidad[i])
            {
                dis = true;
            }
        }
        return dis;
    }

    bool puedecrearseRandom(int rando){
        if (generados[rando] < cantidad[rando])
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    Vector3 posicionaleatoria()
    {
        Vector3 posicion = transform.position;
        // y and z stay at the spawner's values, and only x is random.
        posicion.x = Random.Range(-area, area);
        return posicion;
    }
}
