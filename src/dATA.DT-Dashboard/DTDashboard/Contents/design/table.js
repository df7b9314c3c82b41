// Fills table #id with one row per record; each column is [heading, field name or function(record)]
function fillTable(id, records, columns) {
  var table = $('#' + id).empty();
  var head = $('<tr>').appendTo(table);
  $.each(columns, function (i, column) {
    $('<th>').text(column[0]).appendTo(head);
  });
  $.each(records, function (i, record) {
    var row = $('<tr>').appendTo(table);
    $.each(columns, function (j, column) {
      var value = typeof column[1] === 'function' ? column[1](record) : record[column[1]];
      $('<td>').text(value).appendTo(row);
    });
  });
}
