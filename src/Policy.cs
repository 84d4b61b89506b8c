/*
 * Opens one fixed privacy policy page, chosen by the account field, after playing a click sound
 * through SoundManager.
 */
using UnityEngine;

public class Policy : MonoBehaviour
{

    public enum Acount
    {
        calderia,
        bellelix,
        quaravia,
        obvolin,
        torsara,
        quavevia,
        brivobex,
        None
    }

    public Acount account = Acount.None;

    public void PrivacyPolicy()
    {
        // The click sound plays even when account is None, in which case no page opens.
        SoundManager.instance.PlaySingle(SoundManager.instance.click);

        // Each value other than None maps to exactly one page; a value with no branch falls
        // through and opens nothing.
        if (account == Acount.None)
            return;
        else if (account == Acount.calderia)
        {
            Application.OpenURL("http://www.publisher-one.example/privacy-policy/");
            // Only this branch also writes a log line.
            Debug.Log("publisher-one");
        }
        else if (account == Acount.bellelix)
            Application.OpenURL("http://publisher-two.example/privacy-policy.htm");
        else if (account == Acount.quaravia)
            Application.OpenURL("http://www.publisher-three.example/privacy-policy/");
        else if (account == Acount.obvolin)
            Application.OpenURL("http://www.publisher-four.example/privacy-policy/");
        else if(account == Acount.torsara)
            Application.OpenURL("http://www.publisher-five.example/privacy-policy");
        else if (account == Acount.quavevia)
            Application.OpenURL("http://www.publisher-six.example/privacy-policy.html");
        else if (account == Acount.brivobex)
            Application.OpenURL("http://www.publisher-seven.example/privacy-policy/");
    }

}
