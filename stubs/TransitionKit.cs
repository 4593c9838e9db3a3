// Stand-in for Prime31's TransitionKit: a transition loads its next scene (the slice animation is
// drawing and is not rebuilt).
using UnityEngine;

namespace Prime31.TransitionKit
{
    public class VerticalSlicesTransition
    {
        public int nextScene = -1;
        public int divisions = 5;
    }

    public class TransitionKit
    {
        public static readonly TransitionKit instance = new TransitionKit();
        public void transitionWithDelegate(VerticalSlicesTransition transition) => Application.LoadLevel(transition.nextScene);
    }
}
