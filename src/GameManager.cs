/*
 * Holds game-wide state in one lazily created instance: the selected category (Mermaid by
 * default), bowl turn counters for three categories, a butter turn counter, a mixing flag and
 * preset grater positions. Instance builds the object on first access, and the private constructor
 * stops other code from creating more.
 */
using UnityEngine;

public class GameManager {

    public enum Catagory
    {
        Unicorn,
        Mermaid,
        Black,
        Rainbow,
        None
    }

    private static GameManager instance;

    public Catagory catagory = Catagory.Mermaid;


    public int bowlTurnRainbow = 0;
    public int bowlTurnUnicorn = 0;
    public int bowlTurnMermaid = 0;

    public int breadSlicesButterTurn = 0;

    public bool isMaterialMixingPlaying = true;

    public Vector3[] positionForGrater4 = new Vector3[]{new Vector3(-1f,7.5f,0),new Vector3(2f,7.5f,0),new Vector3(-1f,5f,0),new Vector3(2f,5f,0)};
    public Vector3[] positionForGrater2 = new Vector3[] { new Vector3(-1f, 5f, 0), new Vector3(2f, 5f, 0) };

    private GameManager()
    {
        
    }

    public static GameManager Instance
    {
        get 
        {
            if (instance == null)
            {
                instance = new GameManager ();
            }
            return instance;
        }
    }
}
