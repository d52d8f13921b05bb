/// <summary>
/// Type of ExamProvider's unused field questionBank.
/// </summary>
public class QuestionBank {
}
