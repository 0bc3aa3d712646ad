using UnityEngine;

//Quand Clique, lance un rayon sur l’endroit de la souris qui va appliquer la flash de Lumière sur l’endroit touché
public class RayMouseClick : MonoBehaviour {
	public Texture tex;

	void OnGUI()
    {
		// tex must be assigned; drawn at 50,50 at half its size.
		GUI.DrawTexture(new Rect(50, 50, tex.width/2, tex.height/2), tex);
    }
 
	// Update is called once per frame
	void Update () {
		if ( Input.GetMouseButtonDown(0) ){ //Quand clique souris
				 Ray ray  = Camera.main.ScreenPointToRay (Input.mousePosition); //Lance un rayon sur l’endroit de la souris
				 RaycastHit hit ;
				 hit = new RaycastHit();
				 // Only hits within 500 units spawn the flash, and it is placed at the hit point.
				 if (Physics.Raycast(ray, out hit, 500.0f)){ //Si le rayon touche un truc, applique la flash
					GameObject FX=Resources.Load("BlastFX" )as GameObject;
					Instantiate(FX, hit.point, FX.transform.rotation);
				 }		
			}
	}   
}
