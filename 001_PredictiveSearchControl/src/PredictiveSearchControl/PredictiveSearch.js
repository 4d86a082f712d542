// Client handlers of PredictiveSearchControl: the box and the list of the control in use.
var txtSearch, lstBox;

function LoadResults(listId, textId, ignoreCase)
{
	Focus(listId);
	txtSearch = document.getElementById(textId);
	var fold = function (s) { return ignoreCase == 'True' ? s.toLowerCase() : s; };
	lstBox.items = lstBox.items || Array.prototype.slice.call(lstBox.options);
	lstBox.length = 0;
	for (var i = 0; i < lstBox.items.length; i++)
		if (fold(lstBox.items[i].value).indexOf(fold(txtSearch.value)) == 0)
			lstBox.add(lstBox.items[i]);
}

function setTextOnChange()
{
	txtSearch.value = lstBox.options[lstBox.selectedIndex].text;
}

function SetVisibility(visible)
{
	lstBox.style.display = visible == 'false' ? 'none' : '';
}

function Focus(listId)
{
	txtSearch = document.activeElement;
	lstBox = document.getElementById(listId);
	SetVisibility('true');
}
