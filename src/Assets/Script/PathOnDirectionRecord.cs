/*
 * Collects path points while a path is recorded. A point whose cell equals the previous one is
 * skipped, so a run of repeats keeps the first direction given. PathOnDirection copies the lists
 * out.
 */
using System.Collections.Generic;

public class PathOnDirectionRecord
{
    private int length;
    private List<VectorMap> vectorMap = new List<VectorMap>();
    private List<MoveTo> moveTo = new List<MoveTo>();

    public int Length { get { return length; } }
    public List<VectorMap> GetVectorMap { get { return vectorMap; } }
    public List<MoveTo> GetMoveTo { get { return moveTo; } }

    // записываем компоненты пути createPathOnDir
    public void Add(VectorMap vm, MoveTo mt)
    {
        bool add = true;

        // убираем повторяющиеся компоненты
        if (length > 0)
        {
            // Example: Add((2,3),Up) then Add((2,3),Right) keeps only Up; Add((2,4),Up) is stored.
            // Repeats that are not consecutive are kept, and length always equals the list counts.
            if (vectorMap[length - 1].IsCopy(vm))
            {
                add = false;
            }
        }

        if (add)
        {
            length++;
            vectorMap.Add(vm);
            moveTo.Add(mt);
        }
    }
}
