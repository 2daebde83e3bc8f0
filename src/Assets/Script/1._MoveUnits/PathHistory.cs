/*
 * Remembers, for each map cell, up to four directions already taken from it. Add fills the first
 * empty slot of that cell's array, GenerateListMoveTo returns the stored directions without the
 * empty slots, and ResetMoveTo forgets a cell.
 */
using UnityEngine;
using System.Collections.Generic;

public class PathHistory
{
	
	private Dictionary<VectorMap, MoveTo[]> cloud = new Dictionary<VectorMap, MoveTo[]>();
	
	public void Add (VectorMap vm, MoveTo m)
	{
		if (cloud.ContainsKey(vm))
		{
			MoveTo[] mt = cloud[vm];
			
			for (int i=0; i<mt.Length; i++) 
			{
				if (mt[i] == MoveTo.Stop) {
					// MoveTo.Stop marks an empty slot. Once all four slots are used, further
					// directions for the cell are dropped, and a repeated direction takes another
					// slot.
					mt[i] = m;
					break;
				}
			}
		} else {
			// When more than 100 cells are stored, the whole history is cleared before the new
			// cell is added, so at most 101 cells are held.
			if (cloud.Count > 100) cloud.Clear();
			cloud.Add(vm, new MoveTo[4] {m,MoveTo.Stop,MoveTo.Stop,MoveTo.Stop});
		}
	}
	
	public MoveTo[] GenerateListMoveTo (VectorMap vm) 
	{
		if (cloud.ContainsKey(vm)) 
		{
			int count = 0;
			
			MoveTo[] mt = cloud[vm];
			for (int i=0; i<mt.Length; i++) 
			{
				if (mt[i] != MoveTo.Stop)
				{
					count++;
				}
			}
			
			int id = 0;
			MoveTo[] listMoveTo = new MoveTo[count];
			for (int i=0; i<mt.Length; i++) 
			{
				if (mt[i] != MoveTo.Stop)
				{
					listMoveTo[id++] = mt[i];
				}
			}
			
			return listMoveTo;
		}
		// An unknown cell gives null rather than an empty array, so callers must test for it.
		return null;
	}
	
	public void ResetMoveTo (VectorMap vm) {
		if (cloud.ContainsKey(vm)) {
			cloud.Remove(vm);
		}
	}
	
	public bool IsOldMoveTo (VectorMap vm) {
		return cloud.ContainsKey(vm);
	}

}
