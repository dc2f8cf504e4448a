// Stand-in for the in-app billing store: a purchase always answers unpaid; only a test's own call to
// AnswerPaidForTest makes it answer paid. Nothing is contacted.
using UnityEngine;

public static class InAppBilling
{
    static bool answerPaid;

    public static bool Purchase(string productId)
    {
        Debug.Log("Store stand-in: purchase of " + productId + (answerPaid ? " answered paid (test)" : " answered unpaid"));
        return answerPaid;
    }

    public static void AnswerPaidForTest(bool paid)
    {
        answerPaid = paid;
    }
}
