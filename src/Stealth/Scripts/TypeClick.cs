// The tutorial step a TutorialClick answers; the value is the step's number.
public enum TypeClick
{
    Step1 = 1, Step2 = 2, Step3 = 3, Step4 = 4, Step5 = 5, Step6 = 6, Step7 = 7, Step8 = 8, Step9 = 9, Step10 = 10,
    Step11 = 11, Step12 = 12, Step13 = 13, Step14 = 14, Step15 = 15, Step17 = 17, Step18 = 18, Step19 = 19, Step20 = 20,
    Step21 = 21, Step22 = 22, Step27 = 27, Step28 = 28, Step29 = 29, Step30 = 30, Step31 = 31, Step32 = 32, Step33 = 33
}
