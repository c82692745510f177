/*
 * Builds a vertical level in Awake. It places the start chunk at the origin, then chunksInLevel
 * different random chunks 36 units apart, then the end chunk.
 */
using UnityEngine;

public class LevelGenerator : MonoBehaviour {

	public int chunksInLevel;

	public GameObject[] levelChunks; 
	public GameObject startChunk;
	public GameObject endChunk;

    private GameObject[] generatedLevel;

	private float chunkIncrement = 36;
	
	float positionY;

	void Awake()
	{

		Instantiate(startChunk, Vector3.zero, Quaternion.identity);
        // The random chunks start one step above the start chunk.
        positionY = chunkIncrement;
		generatedLevel = new GameObject[chunksInLevel];
        bool chunkAlreadyGenerated = false;

        // i grows only when a chunk not yet used is placed, so chunksInLevel must not exceed
        // levelChunks.Length or the loop never ends.
        for (int i = 0; i < chunksInLevel; )
        {
            chunkAlreadyGenerated = false;
            GameObject currentChunkToGenerate = levelChunks[Random.Range(0, levelChunks.Length)];
            for (int j = 0; j < i; j++)
            {
                // Duplicates are spotted by name, because Unity names each instance after its
                // prefab with "(Clone)" added.
                if (currentChunkToGenerate.name + "(Clone)" == generatedLevel[j].name)
                {
                    chunkAlreadyGenerated = true;
                }
            }
            if (!chunkAlreadyGenerated)
            {
                generatedLevel[i] = (GameObject)Instantiate(currentChunkToGenerate);
                generatedLevel[i].transform.position = new Vector3(0, positionY, 0);
                positionY += chunkIncrement;
                i++;
            }
            
        }


        // With three chunks placed at 36, 72 and 108, positionY has reached 144, where the end
        // chunk goes.
        Instantiate(endChunk, new Vector3(0,positionY,0), Quaternion.identity);
        
	}

}
