// Shows the project from proj.json and one table for each ranking that DT-Dashboard writes
function ratio(numer, denom) {
  return function (record) { return record[numer] + '/' + record[denom]; };
}

$(function () {
  $.getJSON('proj.json', function (data) {
    var project = data.Project[0];
    $('#name').text(project.Name);
    $('#folder').text(project.Folder);
    $('#data').text(project.Data);
  });
  $.getJSON('coverage.json', function (data) {
    fillTable('coverage', data.CoverageRank, [['Function', 'Function'], ['File', 'File'],
      ['C0', ratio('C0Numer', 'C0Denom')], ['C1', ratio('C1Numer', 'C1Denom')]]);
  });
  $.getJSON('exectime.json', function (data) {
    fillTable('exectime', data.ExecTimeRank, [['Function', 'Function'], ['File', 'File'],
      ['Total', 'TotalTime'], ['Min', 'MinTime'], ['Max', 'MaxTime'], ['Average', 'AverageTime']]);
  });
  $.getJSON('period.json', function (data) {
    fillTable('period', data.PeriodTimeRank, [['Function', 'Function'], ['File', 'File'],
      ['Min', 'min'], ['Max', 'max'], ['Average', 'avr']]);
  });
  $.getJSON('2pointtime.json', function (data) {
    fillTable('pointtime', data.RankingData, [['Section', 'SectionName'],
      ['Total', 'TotalTime'], ['Min', 'MinTime'], ['Max', 'MaxTime'], ['Average', 'AverageTime']]);
  });
  $.getJSON('stepperiod.json', function (data) {
    fillTable('stepperiod', data.RankingData, [['File', 'SourceFileName'], ['Function', 'FuncName'],
      ['Step', 'StepDisplayName'], ['Min', 'MinTime'], ['Max', 'MaxTime'], ['Average', 'AverageTime']]);
  });
});
