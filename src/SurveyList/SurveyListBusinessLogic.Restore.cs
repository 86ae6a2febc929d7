using System.Collections.Generic;
using System.Data;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.SurveyList
{
    public partial class SurveyListBusinessLogic
    {
        /// <summary>
        /// Brings lists read from a handheld into this database inside the caller's transaction. A
        /// list whose name its root already has keeps its id and, unless InsertOnly, takes the
        /// entries it comes with; any other list is added last and counted.
        /// </summary>
        public bool RestoreSurveyLists(List<SurveyList> Surveys, IDbTransaction Trans, Statistics Counter, bool InsertOnly)
        {
            foreach (SurveyList survey in Surveys)
            {
                int? existingID = _DataAccess.RetrieveListID(survey.RootID, (int)_SurveyListType, survey.ListName);
                if (existingID.HasValue)
                {
                    if (InsertOnly)
                        continue;
                    _DataAccess.DeleteListNodes(existingID.Value);
                    foreach (SurveyListItem item in survey.SurveyListItems)
                        _DataAccess.SaveListNode(existingID.Value, item.TreeNodeID, item.ItemOrder);
                }
                else
                {
                    survey.ListOrder = _DataAccess.NextListOrder(survey.RootID, (int)_SurveyListType);
                    SaveEntireSurveyList(survey);
                    Counter.NewSurveys++;
                }
            }
            return true;
        }
    }
}
