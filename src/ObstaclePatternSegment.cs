using System;
using UnityEngine;

[System.Serializable]
public class patternIdPatternDataCouple{

	[Tooltip("identificativo del pattern")]
	public ObstaclePatterns patternId;  //identificativo del pattern
	[Tooltip("probabilita' di base, si sommano tutte e si fa la proporzione, non e' una percentuale")]
	public float probability; //probabilita' di base, si sommano tutte e si fa la proporzione, non e' una percentuale
	[Tooltip("il valore di questa curva al momento X per probability= probabilità di spawn al momento X")]
	public timerCurve probabilityFactor;//il valore di questa curva al momento X per probability= probabilità di spawn al momento X

	[Tooltip("pattern corrispondente all'identificativo")]
	public ObstaclePatternSegment Pattern; //pattern corrispondente all'identificativo

	
	public patternIdPatternDataCouple()
	{}

	public patternIdPatternDataCouple clone(){
		patternIdPatternDataCouple copy = new patternIdPatternDataCouple();
		copy.patternId = this.patternId;
		copy.probability = this.probability;
		copy.probabilityFactor = this.probabilityFactor.clone();

		copy.Pattern = this.Pattern.clone();

		return copy;
	}


}

public class ObstaclePatternSegment : ScriptableObject
{
	public int rows=7;
	public int cols=7;
	public BidimensionalArray_ObstaclePosEnum dataEnum = new BidimensionalArray_ObstaclePosEnum(7,7);
	
	public ObstaclePatternSegment ()
	{
	}
	
	public ObstaclePatternSegment clone(){
		ObstaclePatternSegment copy = ScriptableObject.CreateInstance<ObstaclePatternSegment>();
		copy.dataEnum = new BidimensionalArray_ObstaclePosEnum (rows,cols);
		copy.rows= this.rows;
		copy.cols= this.cols;

		for (int i=0; i<rows;i++){
			for (int j=0; j<cols;j++){
				copy.dataEnum.rows[i].row[j] = this.dataEnum.rows[i].row[j];
			}
			
		}
		
		return copy;
	}





}
