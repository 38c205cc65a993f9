using System.Collections.Generic;
using System.Text;
using Facebook.Unity;
using UnityEngine;

public class OGScoresPost : MonoBehaviour
{
    public OGScores ogscores;
    public FacebookSettingsEditor fbset;

    /// <summary>
    /// Each item is written with a colon after it, in groups of noCols. A trailing partial group is
    /// dropped, so six items with noCols 4 give only "a:b:c:d:".
    /// </summary>
    public string listToString(List<object> listTo, int noCols)
    {
        StringBuilder builder = new StringBuilder();
        for (int i = 0; i + noCols <= listTo.Count; i += noCols)
        {
            for (int j = 0; j < noCols; j++)
            {
                builder.Append(listTo[i + j]).Append(":");
            }
        }
        return builder.ToString();
    }

    public void openPanel(List<object> scoresList)
    {
        postTo("/me/" + fbset.OGactionType, scoresList);
    }

    public void postScores()
    {
        ogscores.localsScpt.localScoresLevel();
        postTo(ogscores.ogscoresId, ogscores.localsScpt.localScoresList);
    }

    void postTo(string graphPath, List<object> scoresList)
    {
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters["no_feed_story"] = "true";
        parameters["source_token"] = fbset.OGscoresID + ":" + listToString(scoresList, 4);
        FB.API(graphPath, HttpMethod.POST, result =>
        {
            // Only a post without an error clears scoresToPost, so after a failure it stays set.
            if (string.IsNullOrEmpty(result.Error))
            {
                ogscores.scoresToPost = false;
            }
            Debug.Log("OGScoresPost " + graphPath + ": " + (result.Error ?? result.RawResult));
        }, parameters);
    }
}
