/// <summary>
/// Holds the text for each brain-game task and for the end-of-test star feedback, as internal
/// string fields. Each task has an English _Name value plus Chinese _Assignment, _Description and
/// _Help values. ColorfulNumbers has no single _Assignment; it has four, one per target color. The
/// GuideTextStar{S}Answer{A} fields give the feedback for S stars, and A is never below S. Each
/// feedback string contains the tokens {DQuestions} (question count) and {DCorrAnswers} (correct
/// count). In the Chinese word order {DQuestions} comes first, the reverse of the English reading
/// order.
/// </summary>
public class BrainGamesStringsForTasks{
	/// <summary>
	/// Only the Name values are English; the other three texts of each task are Chinese.
	/// </summary>
	internal string Calculate_Name = "Calculation";
	internal string Calculate_Assignment = "解决问题";
	internal string Calculate_Description = "解决一个数学问题";
    /// <summary>
    /// The help explains the task by example: for 6+2 the correct answer among four choices is 8.
    /// </summary>
    internal string Calculate_Help = "目标是找到一个正确的答案。从四种可能的答案中选择正确答案。例如，6+2的正确答案是8";
    
    internal string ChooseASymbol_Name = "Choose a symbol";
	internal string ChooseASymbol_Assignment = "选择一个符号来完成问题";
	internal string ChooseASymbol_Description = "选择一个符号来解决问题";
    /// <summary>
    /// In the help example 2?3=5, the missing symbol is '+', since 2+3=5.
    /// </summary>
    internal string ChooseASymbol_Help = "目标是选择一个符号来完成问题并解决它。例如解决一个问题2？3=5您需要选择一个“+”符号";
    
    internal string ChooseANumber_Name = "Choose a number";
	internal string ChooseANumber_Assignment = "选择一个数字来完成这个问题";
	internal string ChooseANumber_Description = "选择一个数字来得到答案";
    /// <summary>
    /// In the help example 3+?=5, the missing number is 2, because 5-3=2.
    /// </summary>
    internal string ChooseANumber_Help = "填一个缺的数字，这样问题就解决了。在问题3+？=5中？是缺失的数字2";
    
    internal string CountingPictures_Name = "Counting pictures";
	internal string CountingPictures_Assignment = "解决问题";
	internal string CountingPictures_Description = "对图片进行计算";
    /// <summary>
    /// Each picture stands for a number given by its count, so 3 apples plus 4 apples gives 7.
    /// </summary>
    internal string CountingPictures_Help = "你必须解决一个用不同的图片代替数字的问题。图片的数量代表了它的价值。例如3个苹果+4个苹果，正确答案是7";
    
    internal string MovingNumbers_Name = "Moving numbers";
	internal string MovingNumbers_Assignment = "解决问题";
	internal string MovingNumbers_Description = "解决运动中的问题.";
    /// <summary>
    /// The help sets a larger-number-first rule for subtraction and division, so 5 and 30 with a
    /// division sign give 30÷5=6.
    /// </summary>
    internal string MovingNumbers_Help = "目标是解决这个问题以得到正确的答案。如果有减号或除号，则总是先使用较大的数字。所以如果你看到数字5和30和除法符号，正确答案是6";
    
    internal string FlashingNumbers_Name = "Flashing numbers";
	internal string FlashingNumbers_Assignment = "将所有显示的数字相加";
	internal string FlashingNumbers_Description = "加上你看到的所有数字";
    /// <summary>
    /// The numbers are flashed first and must be summed. The answer is then chosen from four
    /// options.
    /// </summary>
    internal string FlashingNumbers_Help = "首先你会看到一组闪烁的数字，你必须把它们加在一起。然后从四种可能性中选择正确答案。";
    
    internal string ColorfulNumbers_Name = "Colorful numbers";
	/// <summary>
	/// There is one assignment string per target color. The help warns that the color changes, so
	/// the shown assignment switches with it.
	/// </summary>
	internal string ColorfulNumbers_Assignment_Blue = "加上所有蓝色的数字";
	internal string ColorfulNumbers_Assignment_Red = "加上所有红色的数字";
	internal string ColorfulNumbers_Assignment_Green = "加上所有绿色的数字";
	internal string ColorfulNumbers_Assignment_Yellow = "加上所有黄色的数字";
	internal string ColorfulNumbers_Description = "相同颜色的数字相加";
    internal string ColorfulNumbers_Help = "你必须加上所有相同颜色的数字。颜色在上方提示中指定。小心点，它变了。";
    
    internal string ShiningNumbers_Name = "Shining numbers";
	internal string ShiningNumbers_Assignment = "在突出显示的框中相加所有数字";
	internal string ShiningNumbers_Description = "在突出显示的框中计数数字";
    /// <summary>
    /// Only the numbers in highlighted grid boxes count toward the sum.
    /// </summary>
    internal string ShiningNumbers_Help = "仅计算网格中高亮显示的数字";
    
    internal string MinAndMax_Name = "Min and Max";
	internal string MinAndMax_Assignment = "使用最高和最低的数字";
	internal string MinAndMax_Description = "用最小数字和最大数字计数";
    /// <summary>
    /// The task first finds the highest and lowest of the four shown numbers. With minus or
    /// division, the highest comes first, as in MovingNumbers.
    /// </summary>
    internal string MinAndMax_Help = "首先确定所示的四个数中的最高数，然后确定最低数，然后解决问题。如果有减号或除号，总是先使用最大的数字";
    
    internal string GroupCounting_Name = "Group counting";
	internal string GroupCounting_Assignment = "将显示的所有数字相加";
	internal string GroupCounting_Description = "将显示的所有数字相加";
    internal string GroupCounting_Help = "将所有显示的数字相加，然后从四种可能性中选择正确的数字";
    
    internal string ThreeNumbers_Name  = "Three numbers";
	internal string ThreeNumbers_Assignment  = "解决问题.";
	internal string ThreeNumbers_Description = "三个数的问题.";
    /// <summary>
    /// The three texts of this task end with a half-width period, while most other tasks use
    /// Chinese punctuation.
    /// </summary>
    internal string ThreeNumbers_Help = "用三个数字解一道题.";
    
    internal string Equation_Name  = "Equation";
	internal string Equation_Assignment = "填写数字以完成方程式.";
	internal string Equation_Description = "填写数字以得到答案.";
    /// <summary>
    /// In the help example ?-?=8 with choices 1, 5, 9 and 0, picking 9 and then 1 gives 9-1=8. The
    /// order of the two picks matters.
    /// </summary>
    internal string Equation_Help = "填写第一个数字，然后填写第二个数字，得到正确的方程式。例如，如果问题是？- ? =8，你必须从数字1 5 9 0中选择，首先选择数字9，然后选择数字1";
    
    internal string Choose2Symbols_Name = "Choose 2 symbols";
	internal string Choose2Symbols_Assignment = "选择2个符号以获得正确答案";
	internal string Choose2Symbols_Description = "为公式选择符号。";
    /// <summary>
    /// In the help example 4?4?1=1, the symbols are '-' then '+', since 4-4+1=1.
    /// </summary>
    internal string Choose2Symbols_Help = "选择正确的符号来完成等式。例如4？4个？1=1正确的符号是“-”和“+”";

	//Guide texts star 0 

	//correct 0 times, answer 0 times
	internal string GuideTextStar0Answer0 = "您只正确回答了{DQuestions}个测试问题中的{DCorrAnswers}个。很可惜，你不会因为这个结果而被授予一颗星星。";

	//correct 0 times, answer 1 times
	internal string GuideTextStar0Answer1 = "您已正确回答了{DQuestions}个测试问题中的{DCorrAnswers}个。你的回答很快，但你犯了太多的错误，不能被授予一颗星星。";

	//correct 0 times, answer 2 times
	internal string GuideTextStar0Answer2 = "您已正确回答了{DQuestions}个测试问题中的{DCorrAnswers}个。虽然你的回答并不慢，但你犯了太多的错误，不能被授予一颗星星。";

	//correct 0 times, answer 3 times
	internal string GuideTextStar0Answer3 = "您已正确回答了{DQuestions}个测试问题中的{DCorrAnswers}个。但是，你的回答很慢，而且还犯了两次错误。你不会因此得到一颗星星。";

	//correct 0 times, answer 4 times
	internal string GuideTextStar0Answer4 = "您已正确回答了{DQuestions}个测试问题中的{DCorrAnswers}个。然而，你的回答太慢了，你不能因此而获得星星奖。";

	//correct 0 times, answer 5 times
	internal string GuideTextStar0Answer5 = "您已正确回答了{DQuestions}个测试问题中的{DCorrAnswers}个。然而，你的回答太慢了，你不能因此得到一颗星星。";

	//Guide texts star 1
	
	//correct 1 times, answer 1 times
	internal string GuideTextStar1Answer1 = "您已正确回答了{DQuestions}个测试问题中的{DCorrAnswers}个。你回答得很快，但你犯了很多错误，所以你的5颗星中只有1颗星。";

	//correct 1 times, answer 2 times
	internal string GuideTextStar1Answer2 = "您已正确回答了{DQuestions}个测试问题中的{DCorrAnswers}个。你的答案来得很快，但是你已经错误地回答了三次，因此只得到了5颗星中的1颗星.";

	//correct 1 times, answer 3 times
	internal string GuideTextStar1Answer3 = "您已正确回答了{DQuestions}个测试问题中的{DCorrAnswers}个。你的回答不是很快，你犯了两个错误。5颗星中只有1颗星。";

	//correct 1 times, answer 4 times
	internal string GuideTextStar1Answer4 = "您已正确回答了{DQuestions}个测试问题中的{DCorrAnswers}个。但是，你回答得很慢，所以你只配得上5颗星中的1颗星.";

	//correct 1 times, answer 5 times
	internal string GuideTextStar1Answer5 = "您已正确回答了{DQuestions}个测试问题中的{DCorrAnswers}个。但是，你回答得太慢了，所以5颗星中只有1颗星。";

	//Guide texts star 2

	//correct 2 times, answer 2 times
	internal string GuideTextStar2Answer2 = "您已正确回答了{DQuestions}个测试问题中的{DCorrAnswers}个。你的答案来得很快，但你犯了三个错误，因此只得到了5颗星中的2颗星。";

	//correct 2 times, answer 3 times
	internal string GuideTextStar2Answer3 = "您已正确回答了{DQuestions}个测试问题中的{DCorrAnswers}个。虽然你的答案并不太慢，但你的两个答案是错误的。因此，你从5中获得2颗星。";

	//correct 2 times, answer 4 times
	internal string GuideTextStar2Answer4 = "您已正确回答了{DQuestions}个测试问题中的{DCorrAnswers}个。但是，你回答得很慢，并且犯了一个错误，所以你得到了5颗星中的2颗星。";

	//correct 2 times, answer 5 times
	internal string GuideTextStar2Answer5 = "您已正确回答了{DQuestions}个测试问题中的{DCorrAnswers}个。然而，你回答得很慢，所以你应该得到5个中的2星。";

	//Guide texts star 3

	//correct 3 times, answer 3 times
	internal string GuideTextStar3Answer3 = "您已正确回答了{DQuestions}个测试问题中的{DCorrAnswers}个。你的回答很快，但你犯了两个错误，所以5颗星中只有3颗星。";

	//correct 3 times, answer 4 times
	internal string GuideTextStar3Answer4 = "您已正确回答了{DQuestions}个测试问题中的{DCorrAnswers}个。你的回答很快，但你犯了一个错误，所以5颗星中只有3颗星。";

	//correct 3 times, answer 5 times
	internal string GuideTextStar3Answer5 = "您已正确回答了{DQuestions}个测试问题中的{DCorrAnswers}个。你的回答不是很快，但你得到了3颗星。";

	//Guide texts star 4

	//correct 4 times, answer 4 times
	internal string GuideTextStar4Answer4 = "您已正确回答了{DQuestions}个测试问题中的{DCorrAnswers}个。你的回答来得很快，但你犯了个错误。你应该得到5颗星中的4颗星。";

	//correct 4 times, answer 5 times
	internal string GuideTextStar4Answer5 = "您已正确回答了{DQuestions}个测试问题中的{DCorrAnswers}个。你的回答很快，你得到了5颗星中的4颗星。";

	//Guide texts star 5

	//correct 5 times, answer 5 times
	internal string GuideTextStar5Answer5 = "您已正确回答了{DQuestions}个测试问题中的{DCorrAnswers}个。你的回答很快，所以你应该得到所有的5颗星！";

}
