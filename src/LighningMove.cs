using UnityEngine;

//déplace un spotlight
public class LighningMove : MonoBehaviour {

	//fait bouger l'objet dans une direction choisi

	public GameObject movableObject;
	public Texture tex;
	public float speed = 10.0f;
	/// <summary>
	/// tex must be assigned; the overlay is drawn at 50,50 at half its size.
	/// </summary>
	void OnGUI()
    {
		GUI.DrawTexture(new Rect(50, 50, tex.width/2, tex.height/2), tex);
    }
	
	// Update is called once per frame
	void Update () {
		Vector3 dir = Vector3.zero;
 
        if(Input.GetKey(KeyCode.LeftArrow))
        {
            dir += new Vector3(-1, 0, 0);
        }
        if(Input.GetKey(KeyCode.RightArrow))
        {
            dir += new Vector3(1, 0, 0);
        }
		if(Input.GetKey(KeyCode.UpArrow))
        {
            dir += new Vector3(0, 1, 0);
        }
        if(Input.GetKey(KeyCode.DownArrow))
        {
            dir += new Vector3(0, -1, 0);
        }
 
        // Keep the direction vector constant length
        dir = dir.normalized;
 
        // Move object
        if(movableObject != null)
		{
        // Normalizing keeps diagonals at the same speed and makes opposite keys cancel; Translate
        // moves along the object's local axes.
        movableObject.transform.Translate(dir * speed * Time.deltaTime);
		}
	}    
}
