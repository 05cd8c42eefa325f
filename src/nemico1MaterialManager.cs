/*
 * At start, gives the skinned mesh one of five materials chosen at random.
 */
using UnityEngine;

public class nemico1MaterialManager : MonoBehaviour {
	[SerializeField]
	private SkinnedMeshRenderer skmr;
	
	[SerializeField]
	private Material mat1;
	[SerializeField]
	private Material mat2;
	[SerializeField]
	private Material mat3;
	[SerializeField]
	private Material mat4;
	[SerializeField]
	private Material mat5;

	
	
	void Start ()
	{
		// Range(1,6) excludes 6, so each of mat1 to mat5 is equally likely and one branch always
		// matches.
		int materialNumber = UnityEngine.Random.Range(1,6);
		if(materialNumber==1)
		{
			this.skmr.material=this.mat1;
		}
		else if(materialNumber==2)
		{
			this.skmr.material=this.mat2;
		}
		else if(materialNumber==3)
		{
			this.skmr.material=this.mat3;
		}
		else if(materialNumber==4)
		{
			this.skmr.material=this.mat4;
		}
		else if(materialNumber==5)
		{
			this.skmr.material=this.mat5;
		}
		
		
		
	}
}
