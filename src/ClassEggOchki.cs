/*
 * Egg part that sets nameAnim to "ochki" before base.Start runs. It folds repeated frame numbers
 * onto their first copy before handing them to the base gotoAndStopNumFrame.
 */
using UnityEngine;
 
public class ClassEggOchki : ClassPartEgg {
    public override void Start() {
        nameAnim = "ochki";
        base.Start();
    }

    public override void gotoAndStopNumFrame(int numFrame) {//У меня в анимации несколько повторяющихся кадров. А на один из них надо ссылаться. Решил просто здесь подменять чтобы было проще в анимации
        // Frames 11 to 40 repeat the 6 to 10 cycle in blocks of five, so 31 becomes 6 and 40
        // becomes 10.
        if (numFrame == 11 || numFrame == 21 || numFrame == 26 || numFrame == 31 || numFrame == 36) {
            numFrame = 6;
        }
        if (numFrame == 12 || numFrame == 22 || numFrame == 27 || numFrame == 32 || numFrame == 37) {
            numFrame = 7;
        }
        if (numFrame == 13 || numFrame == 23 || numFrame == 28 || numFrame == 33 || numFrame == 38) {
            numFrame = 8;
        }
        if (numFrame == 14 || numFrame == 24 || numFrame == 29 || numFrame == 34 || numFrame == 39) {
            numFrame = 9;
        }
        if (numFrame == 15 || numFrame == 25 || numFrame == 30 || numFrame == 35 || numFrame == 40) {
            numFrame = 10;
        }
        // These checks come after the 11 to 15 group, so 16 becomes 11 and is passed on as 11
        // without being folded again to 6.
        if (numFrame == 16) {
            numFrame = 11;
        }
        if (numFrame == 17) {
            numFrame = 12;
        }
        if (numFrame == 18) {
            numFrame = 13;
        }
        if (numFrame == 19) {
            numFrame = 14;
        }
        if (numFrame == 20) {
            numFrame = 15;
        }
        

        // Frames not listed, such as 1 to 10 or anything above 40, pass through unchanged.
        base.gotoAndStopNumFrame(numFrame);
        
    }
}
