using UnityEngine;

//Метка для покупки: показывает место строения под курсором
public class MarkForBuild : MonoBehaviour {

    public Color colorFree = new Color(1f, 0.5f, 0f); //можно строить
    public Color colorBusy = Color.red; //нельзя строить

    private void Awake() {
        useGUILayout = false;
    }

    /// <summary>
    /// Поставить метку на клетки строения
    /// </summary>
    public void SetPosition(VectorMap vm, Sizes size, bool free) {
        VectorMap[] box = ListPointsSize.GetListBoxPoints(size);
        Vector3 min = (vm + box[0]).GetVector3;
        Vector3 max = vm.GetVector3;
        transform.position = (min + max) / 2f;
        transform.localScale = new Vector3(max.x - min.x + 1f, 1f, max.z - min.z + 1f);
        renderer.material.color = free ? colorFree : colorBusy;
    }
}
