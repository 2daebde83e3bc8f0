/*
 * A soldier sent after a bandit. Activate aims it at the bandit's current cell. After each
 * finished cell, if it shares the bandit's cell, it plays its sound, calls FireInspection on the
 * building, removes the bandit and drops it. Between cells it wanders the roads, taking a random
 * road direction other than straight back and turning back at dead ends. It removes itself when
 * timeLife runs out or when the way back is not road either.
 */
using UnityEngine;

public class Soldier : MoveUnit {

	public MeshScrolling meshScrolling;
	public float timeLife;
	
	private MoveTo goingTo;
	private int countRoadTurn;
	private MoveTo[] listTurns = new MoveTo[4];
	
	private Bandit bandit;
	private VectorMap startBanditPos;
	private BaseBuilding building;
	
	/// <summary>
	/// base.Start is not called, so no direction is chosen until Activate. The animation speed is
	/// ten times the move speed, so 0.9 gives 9.
	/// </summary>
	protected override void Start()
	{
	speedMove = Random.Range(0.8f,1.1f);
		meshScrolling.SetSpeed = 10 * speedMove;
	}
	
	public void Activate (Bandit b, BaseBuilding build) {
		startBanditPos = b.GetTicVectorMap;		
		// Only this first step aims at the bandit; later cells pick random road directions.
		goingTo = VectorMap.Convert(transform.position).GetMoveTo(startBanditPos);
		SetGoingTo(goingTo);
		UpdateKey();
		bandit = b;
		building = build;
		
		CreateEmotion(EmotionsCreator.ListEmotions.vnimanie);
	}
	
	protected override void Update() {
		
		base.Update();
		
		timeLife -= Time.deltaTime;
		if (timeLife <= 0 )
		{
			Remove();
		}
		
	}

	protected override void Fineshed () 
	{
		base.Fineshed();
		// bandit is cleared after a catch, so a soldier catches at most one.
		if (bandit != null) {
			if (bandit.GetTicVectorMap.IsCopy(GetTicVectorMap)) {
				audio.Play();
				building.FireInspection(null);
				bandit.Remove();
				bandit = null;
			}
		}
	}
	
	protected override void SelectDirection ()
	{		
		base.SelectDirection();
		
		countRoadTurn = 0;		
		VectorMap r = GetTicVectorMap;

		// Loops over the MoveTo values from Left through Down by their numbers. Those directions
		// must be contiguous in the enum and fit the four slots of listTurns.
		for (int i=(int)MoveTo.Left; i<(int)MoveTo.Down+1; i++) 
		{
			MoveTo moveTo = (MoveTo)i;
			
			// флаг запрента перепрыгивать обратно
			bool finded = false;
			// Before any direction is set, going back is not excluded.
			if (goingTo != MoveTo.Stop) {
				if (moveTo == RevertMove(goingTo)) {
					finded = true;
				}
			}
			
			//  если еще обратно не перепригиваем
			if (!finded)
			// если в указанном мовто Road
			if (Map.GetBuildingClass(r + VectorMap.GetMove(moveTo)) == BuildingClass.Roads) 
			{			
				listTurns[countRoadTurn++] = moveTo;				
			}
		}
		
		if (countRoadTurn != 0) {
			int rnd = Random.Range(0,countRoadTurn);
			goingTo = listTurns[rnd];		
		}

		// Dead end: turn around, and if the cell behind is not road either, remove the soldier.
		if (countRoadTurn == 0) {
			goingTo = RevertMove(goingTo);
			
			// если выход тупиковый
			if (Map.GetBuildingClass(GetTicVectorMap + VectorMap.GetMove(goingTo)) != BuildingClass.Roads) {
				Remove();
			}
		}	
		
		if (goingTo != MoveTo.Stop) {
			SetGoingTo(goingTo);
			UpdateKey();
		}
	}
	
	/// <summary>
	/// Same keys as MoveUnitOnDirection: Down 0, Right 1, Up 2, Left 3.
	/// </summary>
	private void UpdateKey () 
	{		
		if (goingTo == MoveTo.Down) meshScrolling.SetCurrentKey = 0;
		if (goingTo == MoveTo.Up) meshScrolling.SetCurrentKey = 2;
		if (goingTo == MoveTo.Left) meshScrolling.SetCurrentKey = 3;
		if (goingTo == MoveTo.Right) meshScrolling.SetCurrentKey = 1;
	}
	
}
