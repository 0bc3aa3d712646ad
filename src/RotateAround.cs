using UnityEngine;

public class RotateAround : MonoBehaviour {

 public Transform center;
 
 public Texture tex;
 //Permet De tourner autour d’un objet à une certaine vitesse
 public float speed = 25.0f;
 
 void OnGUI()
        {
		GUI.DrawTexture(new Rect(50, 50, tex.width/2, tex.height/2), tex);
        }
 
 // Update is called once per frame
 void Update () {
  float ns = 0;
  if(Input.GetKey(KeyCode.LeftArrow))
        {
            ns = ns + speed;
        }
        if(Input.GetKey(KeyCode.RightArrow))
        {
            ns = ns - speed;
        }
        // Holding both arrows cancels out; the orbit runs at speed degrees per second about
        // center's world up axis.
        transform.RotateAround (center.position, Vector3.up, ns * Time.deltaTime);
 }
 
}
