/*
 * Farm factory that plays a four-frame production animation. After each MakeGoods, unless
 * ControllerTrading stops this goods type, the playing flag follows creatingGoods. Update then
 * steps the mesh key from 0 to 3, spending a quarter of balance.timeLine on each step.
 */
using UnityEngine;

public class buildingFactoryFarm : BaseFactory {

    public MeshScrolling meshScrolling; //меш графикой анимвации создания продукта

    private bool playingAnimation;
    private int frame = 0;
    private float time = 0;
    private float rndTime = 0; //овтета за рандом времени

    protected override void MakeGoods() {
        base.MakeGoods();
        if (!ControllerTrading.IsStopCreateGoods(balance.typeCreationGoods))
            PlayingAnimation = creatingGoods;
    }

    protected override void Update() {
        base.Update();
        
        if (playingAnimation && frame < 3) {
            time += Time.deltaTime;
            if (time >= rndTime) {
                time = 0;
                frame++;
                meshScrolling.SetCurrentKey = frame;
            }
        }
    }

    private bool PlayingAnimation {
        set {
            playingAnimation = value;
            if (value == true) {
                Statistic.Instance.eventWorkFarm = true;
            }

            // Unless stopAnimation is set, the frame, timer and mesh key are reset. For example,
            // with a timeLine of 8 each frame lasts 2 seconds.
            if (!stopAnimation) {
                frame = 0;
                time = 0;
                meshScrolling.SetCurrentKey = 0;
                rndTime = balance.timeLine / 4;
            }
        }
    } 

}
