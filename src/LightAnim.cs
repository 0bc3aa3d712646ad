using UnityEngine;

public class LightAnim : MonoBehaviour {
    //Lumière Projecteur

    public Light l; // Référence au Light à changer
    private float timer; // Un timer, histoire d'avoir une animation meilleur

    public float maxIntensity = 2f;
    public float duration = 1.5f;
    // Use this for initialization
    void Start()
    {
    
    }
    // Update is called once per frame
    void Update()
    {
        //Seulement si le spotlight éxiste, change le SpotLight
        if (l != null)
        {
            //Fait une transition entre 0% et 100%
            if (timer <= 0.2f)
            {
                // First 0.2 s ramps intensity linearly from 0 to 1.4; e.g. timer 0.1 gives 0.7.
                l.intensity = Mathf.Lerp(0f,1.4f, timer / .2f);
            }
            //Ensuite fait scintiller la lumière au hasard
            else
            {
                // Flicker ceiling shrinks as timer nears duration; e.g. 0.75 of 1.5 allows up to
                // 1.0.
                l.intensity = Random.Range(0.1f,(1 - timer / duration) * maxIntensity);
            }
        }

        timer  += Time.deltaTime; //Fait avancer le Timer
    }
}
